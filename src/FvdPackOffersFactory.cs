/*
 * Builds the three premium-pack offers from one subscription prices provider: a short-period
 * subscription, a long-period subscription and an unlimited offer. All three are priced in the
 * currency captured when the factory was created.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class FvdPackOffersFactory : IFvdPackOffersFactory
    {
        private readonly Currency _currency;

        /// <summary>
        /// The currency is read once here, so offers from this factory keep it even if the provider
        /// would later return another.
        /// </summary>
        public FvdPackOffersFactory(IOfferCurrencyProvider offerCurrencyProvider)
        {
            _currency = offerCurrencyProvider.GetCurrency();
        }

        public IEnumerable<IOffer> GetPremiumPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
           // Each subscription offer takes its price from a single provider call. The null and the
           // two trailing zeros are passed the same way to both subscription offers.
           var crossSalePremiumPackOffer = new SubscriptionOffer(subscriptionPricesProvider.GetShortPeriodPrice(), Products.PremiumPackSubscription1Month, PackType.Fvc,
                                                                        OfferType.PremiumSubscriptionForShortPeriod, _currency, null, 0, 0);

           var premiumPackOffer = new SubscriptionOffer(subscriptionPricesProvider.GetLongPeriodPrice(), Products.PremiumPackSubscription6Months, PackType.Fvc,
                                                                       OfferType.PremiumSubscriptionForLongPeriod, _currency, null, 0, 0);

            var fvdPremiumPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.FvdPackUnlimited, PackType.Fvc, OfferType.Unlimited, _currency);

            // The offers are returned in the order short-period, long-period, unlimited.
            return new IOffer[] { crossSalePremiumPackOffer, premiumPackOffer, fvdPremiumPackOffer };
        }
    }
}
