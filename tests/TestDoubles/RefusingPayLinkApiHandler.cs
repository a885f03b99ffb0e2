using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Monetization.Payments.Tests.TestDoubles
{
    /// <summary>
    /// Refuses every pay-link request, as Paddle does a request it can't serve.
    /// </summary>
    public class RefusingPayLinkApiHandler : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent("{\"success\":false}") });
        }
    }
}
