/*
 * Builds a one-step FastSpring checkout link for an offer. The offer's product is mapped to a
 * store product id, then passed with the total price, session id text and currency code to
 * FastSpringPayment, which renders the link once the session Guid is set.
 */
using System;

namespace Monetization.Payments
{
    public class FacFastSpringLinkGenerator : ILinkGenerator
    {
        #region Methods

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var paymentLink = FastSpringPayment.CreateOneStepPayment(GetProductId(paymentInfo.Offer.Product), null, paymentInfo.Offer.TotalPrice, paymentInfo.PaymentSessionId.ToString(), paymentInfo.Offer.Currency.ToCurrencyCode());

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);        

            return paymentLink.GenerateLink();
        }

        /// <summary>
        /// Only the two FileFixPack products have an id. Unknown throws InvalidOperationException
        /// and any other value throws ArgumentOutOfRangeException, so a new product needs a case
        /// here before it can be sold through this generator.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.FileFixPackUnlimited:
                    return "dravotoaudioconverterinfinitepackunlimited";
                case Products.FileFixPackSubscription:
                    return "dravotoaudioconverterinfinitepack1year";
                case Products.Unknown:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
