using System;
using Analytics;

namespace Monetization.Payments.Example
{
    /// <summary>
    /// Prints what the library reports, in place of the caller's analytics services.
    /// </summary>
    public class PrintingAnalytics : IAnalytics, IWebPaymentAnalyticsSender
    {
        public void SendEvent(string category, string action, string label) => Console.WriteLine($"  analytics: {category} {action} {label}");

        public void SendPaymentLink(Guid paymentSessionGuid, string productId, string paymentLink) => Console.WriteLine($"  analytics: link for {productId}, session {paymentSessionGuid}");
    }
}
