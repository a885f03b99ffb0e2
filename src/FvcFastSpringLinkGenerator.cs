/*
 * Builds a direct contextual-commerce payment link. The country and URI provider are fixed at
 * construction, the product id comes from OfferNameToCanonicalProductIdMapping, and a per-product
 * discount amount is passed with the offer's total price. The session Guid is set before
 * GenerateLink renders the link.
 */
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;

namespace Monetization.Payments
{
    public class FvcFastSpringLinkGenerator : ILinkGenerator
    {
        #region Fields

        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        /// <summary>
        /// The same provider instance is reused for every link this generator builds.
        /// </summary>
        private readonly IUriProvider _contextualCommerceUriProvider;
        #endregion

        #region Constructors

        public FvcFastSpringLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IUriProvider contextualCommerceUriProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _contextualCommerceUriProvider = contextualCommerceUriProvider;
        }

        #endregion

        #region Methods

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            var paymentLink = new DirectContextualCommercePayment(_webPaymentAnalyticsSender, paymentInfo.Offer.TotalPrice, 
                _contextualCommerceUriProvider, OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(paymentInfo.Offer.Product), 
                _country, GetDiscountAmountForProduct(paymentInfo.Offer.Product));

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);
            
            return paymentLink.GenerateLink();
        }

        /// <summary>
        /// Only ExitOfferMegaPackUnlimited gets a discount amount of 19. Every other product,
        /// Unknown included, gets 0, so a new discounted product must be added to this check.
        /// </summary>
        private decimal GetDiscountAmountForProduct(Products product)
        {
            return product == Products.ExitOfferMegaPackUnlimited
                       ? 19
                       : 0;
        }
        #endregion
    }
}
