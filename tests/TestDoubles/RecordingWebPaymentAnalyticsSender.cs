/*
 * Records each payment link sent, together with its session id and product id, in call order so
 * tests can inspect them.
 */
using System;
using System.Collections.Generic;

namespace Monetization.Payments.Tests.TestDoubles
{
    public class RecordingWebPaymentAnalyticsSender : IWebPaymentAnalyticsSender
    {
        public List<(Guid PaymentSessionGuid, string ProductId, string PaymentLink)> Sent { get; } = new();

        public void SendPaymentLink(Guid paymentSessionGuid, string productId, string paymentLink) => Sent.Add((paymentSessionGuid, productId, paymentLink));
    }
}
