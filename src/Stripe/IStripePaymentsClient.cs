using System.Net.Http;
using System.Threading.Tasks;

namespace Monetization.Payments.Stripe
{
    /// <summary>
    /// Should always return json response as is.
    /// Server errors should appear as json.
    /// </summary>
    public interface IStripePaymentsClient
    {
        /// <summary>
        /// Card details stay as strings so leading zeros in month or number are kept.
        /// </summary>
        Task<HttpResponseMessage> ExecuteCardAuthorizationRequest(string number, string month, string year, string cvc);
        /// <summary>
        /// Token comes from a prior card authorization, so that request runs first.
        /// </summary>
        Task<HttpResponseMessage> ExecuteChargeRequest(string token,    IOffer offer, string country,              string customerEmail, string paramId);
        Task<HttpResponseMessage> ExecuteSubscriptionRequest(string token, IOffer offer, string country, string customerEmail, string paramId);
    }
}
