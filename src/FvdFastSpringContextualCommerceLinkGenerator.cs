/*
 * Builds a direct contextual-commerce payment link for an offer. Unlike the canonical-id
 * generator, it maps products through its own switch, creates a fresh URI provider from the
 * environment provider on every call, and always passes a discount of 0. For the two PremiumPack
 * 1-month and 6-month subscriptions, the product id also depends on the current split-test group,
 * so the same offer can yield different links.
 */
using System;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Payments
{
    public class FvdFastSpringContextualCommerceLinkGenerator : ILinkGenerator
    {
        #region Fields

        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;

        #endregion

        #region Constructors

        public FvdFastSpringContextualCommerceLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IEnvironmentProvider environmentProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
        }

        #endregion

        #region Methods

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // A new provider is built on each call, so the environment is read at link time rather
            // than at construction.
            IUriProvider uriProvider = new DirectContextualCommerceUriProvider(_environmentProvider);

            // The discount is fixed at 0 here, whatever the product.
            var paymentLink = new DirectContextualCommercePayment(_webPaymentAnalyticsSender,paymentInfo.Offer.TotalPrice,
                uriProvider, GetProductId(paymentInfo.Offer.Product),  _country, 0);

            paymentLink.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);        

            return paymentLink.GenerateLink();
        }

        /// <summary>
        /// Several products can share one id. For example, all three TabletsPack variants map to
        /// the same id. Unknown throws InvalidOperationException and any unlisted product throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string GetProductId(Products product)
        {
            switch (product)
            {
                case Products.TabletsPackUnlimited:
                case Products.TabletsPackLimited:
                case Products.TabletsPack1Month:
                    return "premiumpacksale";
                case Products.FvdPackUnlimited:
                    return "dravotovideodownloaderpremiumpackunlimited";
                case Products.FvdPackSubscription:
                    return "dravotovideodownloaderpremiumpack1year";
                case Products.MegaConvPackUnlimited:
                    return "premiumconversionunlimited";
                case Products.MegaConvPackSubscription:
                    return "premiumconversion1year";
                case Products.PremiumPackUnlimited_withFvcPrice:
                    return "fvdpremiumpackunlimited";
                case Products.PremiumPackSubscription_withFvcPrice:
                    return "fvdpremiumpack1year";
                case Products.PremiumPackSubscription_withMegaConvPrice:
                    return "fvdpremiumpack";
                case Products.RemovebrandingPackSubscription_withFvdPrice:
                    return "dravotovideodownloaderremovebranding1month";
                case Products.FvdPackSubscription1Month:
                    return "dravotovideodownloaderpremiumpack1month";
                // When the AdvancedCrossSaleSplitTest group is Enabled, the id with the promotion
                // suffix is chosen. Any other group gets the plain id. The 6-month case below
                // follows the same rule.
                case Products.PremiumPackSubscription1Month:
                     return SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>() == AdvancedCrossSaleSplitTest.Groups.Enabled ? "fvd-premium-pack-subscription-1-month-with-promotion" : "fvd-premium-pack-subscription-1-month";
                case Products.PremiumPackSubscription6Months:
                    return SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>() == AdvancedCrossSaleSplitTest.Groups.Enabled ? "fvd-premium-pack-subscription-6-months-with-promotion" : "fvd-premium-pack-subscription-6-months";
                // An offer that reaches here without a resolved product fails instead of producing
                // a link with no product.
                case Products.Unknown:
                    throw new InvalidOperationException("Unknown product");
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
