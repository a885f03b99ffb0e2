/*
 * Pairs an offer with a new random session id drawn per instance.
 */
using System;

namespace Monetization.Payments.Example
{
    public class ExamplePaymentInfo : IPaymentInfo
    {
        public ExamplePaymentInfo(IOffer offer)
        {
            Offer = offer;
        }

        public IOffer Offer { get; }

        public Guid PaymentSessionId { get; } = Guid.NewGuid();
    }
}
