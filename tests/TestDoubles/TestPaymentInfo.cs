/*
 * Wraps a Mega Unlimited EUR offer for the given product, priced 29.95 by default, with a new
 * random session id per instance.
 */
using System;

namespace Monetization.Payments.Tests.TestDoubles
{
    public class TestPaymentInfo : IPaymentInfo
    {
        public TestPaymentInfo(Products product, decimal totalPrice = 29.95m)
        {
            Offer = new Offer(totalPrice, product, PackType.Mega, OfferType.Unlimited, Currency.EUR);
        }

        public IOffer Offer { get; }

        public Guid PaymentSessionId { get; } = Guid.NewGuid();
    }
}
