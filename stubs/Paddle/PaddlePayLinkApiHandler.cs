// Stand-in for Paddle's pay-link API, a billing service that is not reached from here. Handed to
// an HttpClient, it answers a pay-link post with the JSON Paddle gives: success and a checkout url
// on the pay host of the API's own domain, built from the values posted.
using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Paddle
{
    public class PaddlePayLinkApiHandler : HttpMessageHandler
    {
        #region Methods

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (request.Method != HttpMethod.Post || !request.RequestUri.AbsolutePath.EndsWith("/product/generate_pay_link"))
            {
                return new HttpResponseMessage(HttpStatusCode.NotFound);
            }

            var postedValues = await request.Content.ReadAsStringAsync(cancellationToken);

            var checkoutUri = new UriBuilder(request.RequestUri)
            {
                Host = request.RequestUri.Host.Replace("vendors", "pay"),
                Path = "checkout/custom",
                Query = postedValues
            };

            var answer = JsonSerializer.Serialize(new { success = true, response = new { url = checkoutUri.Uri.AbsoluteUri } });

            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(answer) };
        }

        #endregion
    }
}
