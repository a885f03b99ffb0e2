/*
 * Makes a Paddle checkout link for one product and reports it to the web payment sender before
 * returning it. With no advanced subscription, it adds product, country and session to the default
 * checkout URI. With one, GetPayLink posts the two prices to the pay-link API picked by
 * environment and takes the url from a successful JSON answer. Any other answer falls back to the
 * default link. The HTTP call blocks the calling thread until the answer arrives.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Text.Json;
using Analytics;
using Common.Tools;

namespace Monetization.Payments
{
    /// <summary>
    /// A Paddle checkout link. Without an advanced subscription it is the default checkout; with
    /// one, it is the pay link that Paddle's API makes for the subscription's two prices.
    /// </summary>
    public class PaddlePayment : Payment
    {
        #region Fields

        /// <summary>
        /// Only the API address is chosen here; the default checkout address comes from the
        /// injected URI provider.
        /// </summary>
        private const string ProductionPayLinkApiUriString = "https://vendors.paddle.com/api/2.0/product/generate_pay_link";
        private const string SandboxPayLinkApiUriString = "https://sandbox-vendors.paddle.com/api/2.0/product/generate_pay_link";

        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly string _productId;
        private readonly string _country;
        private readonly IUriProvider _defaultUriProvider;
        private readonly IAnalytics _analytics;
        private readonly HttpClient _httpClient;
        private readonly IAdvancedSubscription _advancedSubscription;

        #endregion

        #region Constructors

        public PaddlePayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IEnvironmentProvider environmentProvider, string productId, string country,
                             IUriProvider defaultUriProvider, IAnalytics analytics, HttpClient httpClient, IAdvancedSubscription advancedSubscription)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
            _productId = productId;
            _country = country;
            _defaultUriProvider = defaultUriProvider;
            _analytics = analytics;
            _httpClient = httpClient;
            _advancedSubscription = advancedSubscription;
        }

        #endregion

        #region Methods

        public override string GenerateLink()
        {
            // Null is the only switch: any advanced subscription, even one with zero prices, goes
            // through the API.
            var link = _advancedSubscription == null ? GetDefaultLink() : GetPayLink();

            // Sent on both routes, fallback included, so the sender sees the link that is actually
            // returned; the refused pay-link test checks this.
            _webPaymentAnalyticsSender.SendPaymentLink(PaymentSessionGuid, _productId, link);

            return link;
        }

        private string GetDefaultLink()
        {
            // The product id goes into a query field, not the path, and the session goes in
            // passthrough. A provider URI that already holds a query, as the tests' default
            // checkout does, gets these fields appended after '&'.
            return AddQueryParameters(_defaultUriProvider.GetUri().AbsoluteUri, ("product_id", _productId), ("country", _country), ("passthrough", PaymentSessionGuid));
        }

        /// <summary>
        /// An unsuccessful answer is reported through analytics, and the default link is returned.
        /// </summary>
        private string GetPayLink()
        {
            // Any environment other than Production posts to the sandbox API.
            var payLinkApiUriString = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Production ? ProductionPayLinkApiUriString : SandboxPayLinkApiUriString;

            // Invariant culture writes prices with a dot, such as 19.99, under any culture; the
            // bracketed keys are form-encoded on the wire, so prices[0] is sent as prices%5B0%5D.
            var values = new Dictionary<string, string>
            {
                ["product_id"] = _productId,
                ["customer_country"] = _country,
                ["passthrough"] = PaymentSessionGuid.ToString(),
                ["prices[0]"] = _advancedSubscription.FirstPeriodPrice.ToString(CultureInfo.InvariantCulture),
                ["recurring_prices[0]"] = _advancedSubscription.NextPeriodPrice.ToString(CultureInfo.InvariantCulture)
            };

            // GetAwaiter().GetResult() blocks until the post finishes; an exception from the
            // client propagates out of GenerateLink instead of falling back.
            using var response = _httpClient.PostAsync(payLinkApiUriString, new FormUrlEncodedContent(values)).GetAwaiter().GetResult();

            // The body is read before the status check so that a failure's body can go into the
            // analytics label.
            var answer = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            if (response.IsSuccessStatusCode)
            {
                using var json = JsonDocument.Parse(answer);

                // A 2xx answer whose success is missing or false falls through to the failure
                // path; a success value that is not a JSON boolean makes GetBoolean throw.
                if (json.RootElement.TryGetProperty("success", out var success) && success.GetBoolean())
                {
                    // If response or url is absent, GetProperty throws KeyNotFoundException
                    // instead of falling back.
                    return json.RootElement.GetProperty("response").GetProperty("url").GetString();
                }
            }

            // The label is the status code and then the body, so a refused post with status 400
            // yields a label that starts with 400.
            _analytics.SendEvent("PaddlePayment", "PayLinkFailed", $"{(int)response.StatusCode} {answer}");

            // The fallback is the same default checkout an offer with no advanced subscription
            // gets, so the caller still receives a link.
            return GetDefaultLink();
        }

        #endregion
    }
}
