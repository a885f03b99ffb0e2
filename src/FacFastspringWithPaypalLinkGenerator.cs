/*
 * Builds a FastSpring checkout link the same way as the one-step generator, but through
 * CreateTwoStepTestStorePayment. It uses its own product ids, each of which differs from the
 * one-step id by a trailing suffix.
 */
using System;

namespace Monetization.Payments
{
    public class FacFastspringWithPaypalLinkGenerator : ILinkGenerator
    {
        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var paymentLink = FastSpringPayment.CreateTwoStepTestStorePayment(GetProductId(paymentInfo.Offer.Product), null, paymentInfo.Offer.TotalPrice, paymentInfo.PaymentSessionId.ToString(), paymentInfo.Offer.Currency.ToCurrencyCode());

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return paymentLink.GenerateLink();
        }

        /// <summary>
        /// The ids must match the store this payment targets. Unknown throws
        /// InvalidOperationException and any unlisted product throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.FileFixPackUnlimited:
                    return "dravotoaudioconverterinfinitepackunlimitedppt";
                case Products.FileFixPackSubscription:
                    return "dravotoaudioconverterinfinitepack1yearppt";
                case Products.Unknown:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
