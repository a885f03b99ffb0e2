using System;

namespace Monetization.Payments
{
    public interface IWebPaymentAnalyticsSender
    {
        /// <summary>
        /// Told of each payment link as it is made.
        /// </summary>
        void SendPaymentLink(Guid paymentSessionGuid, string productId, string paymentLink);
    }
}
