/*
 * Builds the offer lists for each converter pack, all in the currency captured at construction.
 * Most list methods receive one prices provider and cast that same object to
 * ICrossedOutSubscriptionPricesProvider, ITrialPricesProvider and IAdditionalItemPriceProvider.
 * Each cast throws InvalidCastException when the object lacks that interface. A list holds three
 * offers: a short-period subscription, then a trial subscription (or, for the Mega packs, a
 * long-period subscription), then an unlimited offer. That unlimited offer usually carries three
 * equally priced add-on items. Single-offer methods build one unlimited offer whose crossed-out
 * price is 0.
 */
using System.Collections.Generic;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class PackOffersFactoryWithTrial : IPackOffersFactory
    {
        #region Fields

        /// <summary>
        /// Shared by every offer this instance builds, so all lists from one factory use one
        /// currency.
        /// </summary>
        private readonly Currency _currency;

        #endregion

        #region Constructors

        public PackOffersFactoryWithTrial(IOfferCurrencyProvider offerCurrencyProvider)
        {
            // The currency is read once, at construction.
            _currency = offerCurrencyProvider.GetCurrency();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The trial offer is built first but placed second in the returned array, after the
        /// subscription offer.
        /// </summary>
        public IEnumerable<IOffer> GetWebPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            // Here the provider must implement ICrossedOutSubscriptionPricesProvider,
            // ITrialPricesProvider and IAdditionalItemPriceProvider.
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            // This is the same object cast to a second interface. It throws here if it does not
            // implement ITrialPricesProvider.
            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;
            
            // The trial offer takes its prices in the order initial trial price, crossed-out trial
            // price, then trial-period price. This matches the initial, crossed-out and regular
            // order used by the subscription offer below.
            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterWebTrialSubscriptionKit, PackType.Web, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());
            
            // The first charge uses GetInitialShortPeriodPrice. The crossed-out price comes from
            // the extended provider, and GetShortPeriodPrice is passed last as the regular price.
            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterWebPackSubscription, PackType.Web,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
            
            // The add-ons are attached only to the unlimited offer, not to either subscription.
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            // The unlimited price is shown against the crossed-out unlimited price from the
            // extended provider.
            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterWebPackUnlimited, PackType.Web, 
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
            
            // The order is subscription, trial, unlimited.
            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Has the same shape and casts as the web list, with the Gold products and PackType.Gold.
        /// </summary>
        public IEnumerable<IOffer> GetGoldPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;
            
            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterGoldTrialSubscriptionKit, PackType.Gold, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());
            
            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterGoldPackSubscription, PackType.Gold,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());

            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterGoldPackUnlimited, PackType.Gold,
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);

            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Has no trial offer, so only the crossed-out and additional-item casts are needed. The
        /// provider does not have to implement ITrialPricesProvider for this method.
        /// </summary>
        public IEnumerable<IOffer> GetMegaPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            // Unlike the other packs' short-period offers, this one is typed
            // PremiumSubscriptionForShortPeriod.
            var subscriptionOfferForShortPeriod = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterMegaPackSubscription,
                                                                        PackType.Mega, OfferType.PremiumSubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());

            // The long-period offer follows the same price pattern with the long-period getters:
            // initial, crossed-out, then regular.
            var subscriptionOfferForLongPeriod = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.ConverterMegaPackSubscriptionFor12Months, 
                                                                       PackType.Mega, OfferType.PremiumSubscriptionForLongPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());
            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var megaPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterMegaPackUnlimited, PackType.Mega,
                                          OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);

            // The order is short-period, long-period, unlimited.
            return new IOffer[] { subscriptionOfferForShortPeriod, subscriptionOfferForLongPeriod, megaPackOffer };
        }

        /// <summary>
        /// The only cast is to ICrossedOutSubscriptionPricesProvider, so this is the list method
        /// that needs neither trial nor add-on prices.
        /// </summary>
        public IEnumerable<IOffer> GetMegaPackEverywhereOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            // The short-period offer is typed SubscriptionForShortPeriod, while the long-period
            // offer below is typed PremiumSubscriptionForLongPeriod.
            var subscriptionOfferForShortPeriod = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterMegaPackEverywhereSubscription,
                                                                        PackType.Mega, OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());

            var subscriptionOfferForLongPeriod = new SubscriptionOffer(subscriptionPricesProvider.GetInitialLongPeriodPrice(), Products.ConverterMegaPackEverywhereSubscriptionFor12Months,
                                                                       PackType.Mega, OfferType.PremiumSubscriptionForLongPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutLongPeriodPrice(), subscriptionPricesProvider.GetLongPeriodPrice());

            // Uses the Offer overload without add-on items, so this unlimited offer carries none.
            var megaPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterMegaPackEverywhereUnlimited, PackType.Mega,
                                          OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice());

            return new IOffer[] { subscriptionOfferForShortPeriod, subscriptionOfferForLongPeriod, megaPackOffer };
        }

        /// <summary>
        /// Has the same shape and casts as the web list, with the Mp3 products and PackType.Mp3.
        /// </summary>
        public IEnumerable<IOffer> GetMp3PackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;

            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterMp3TrialSubscriptionKit, PackType.Mp3, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());
            
            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterMp3PackSubscription, PackType.Mp3,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterMp3PackUnlimited, PackType.Mp3,
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
            
            // The order is subscription, trial, unlimited.
            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Has the same shape and casts as the web list, with the Subtitles products and
        /// PackType.Subtitles.
        /// </summary>
        public IEnumerable<IOffer> GetSubtitlesPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;

            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterSubtitlesTrialSubscriptionKit, PackType.Subtitles, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());
            
            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterSubtitlesPackSubscription, PackType.Subtitles,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterSubtitlesPackUnlimited, PackType.Subtitles,
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);

            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Has the same shape and casts as the web list, with the Superspeed products. The pack
        /// type is PackType.Speed.
        /// </summary>
        public IEnumerable<IOffer> GetSuperSpeedPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;

            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterSuperspeedTrialSubscriptionKit, PackType.Speed, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());

            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterSuperspeedPackSubscription, PackType.Speed,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterSuperspeedPackUnlimited, PackType.Speed,
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);
      
            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Has the same shape and casts as the web list, with the Removebranding products and
        /// PackType.RemoveBranding.
        /// </summary>
        public IEnumerable<IOffer> GetRemoveBrandingPackOffers(ISubscriptionPricesProvider subscriptionPricesProvider)
        {
            var extendedSubscriptionPricesProvider = (ICrossedOutSubscriptionPricesProvider)subscriptionPricesProvider;

            var trialPricesProvider = (ITrialPricesProvider)subscriptionPricesProvider;

            var converterPackOfferWithTrial = new SubscriptionOffer(trialPricesProvider.GetInitialTrialPeriodPrice(), Products.ConverterRemovebrandingTrialSubscriptionKit, PackType.RemoveBranding, OfferType.TrialShortSpeedPackSubscription, _currency, null, trialPricesProvider.GetCrossedOutTrialPeriodPrice(), trialPricesProvider.GetTrialPeriodPrice());
            
            var converterPackOfferWithSubscription = new SubscriptionOffer(subscriptionPricesProvider.GetInitialShortPeriodPrice(), Products.ConverterRemovebrandingPackSubscription, PackType.RemoveBranding,
                                                                           OfferType.SubscriptionForShortPeriod, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutShortPeriodPrice(), subscriptionPricesProvider.GetShortPeriodPrice());
            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)subscriptionPricesProvider);

            var converterPackOffer = new Offer(subscriptionPricesProvider.GetUnlimitedPeriodPrice(), Products.ConverterRemovebrandingPackUnlimited, PackType.RemoveBranding,
                                               OfferType.Unlimited, _currency, null, extendedSubscriptionPricesProvider.GetCrossedOutUnlimitedPeriodPrice(), additionalItems);

            return new IOffer[] { converterPackOfferWithSubscription, converterPackOfferWithTrial, converterPackOffer };
        }

        /// <summary>
        /// Takes an IUnlimitedPriceProvider but also casts it to IAdditionalItemPriceProvider, so
        /// the object must implement both or the cast throws.
        /// </summary>
        public IOffer GetPackThroughExitOffer(IUnlimitedPriceProvider exitOfferPriceProvider)
        {                
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)exitOfferPriceProvider);

            // The product is ConverterMegaPackLimited while the offer type is Unlimited. The
            // crossed-out price is 0 and the add-ons are attached.
            var megaPackOffer = new Offer(exitOfferPriceProvider.GetUnlimitedPrice(), Products.ConverterMegaPackLimited, PackType.Mega,
                                               OfferType.Unlimited, _currency, null, 0, additionalItems);

            return megaPackOffer;
        }

        /// <summary>
        /// Takes an unlimited price provider that must also implement IAdditionalItemPriceProvider.
        /// It returns a single offer under PackType.Everything.
        /// </summary>
        public IOffer GetSuperSalePackOffer(IUnlimitedPriceProvider superSalePriceProvider)
        {            
            var additionalItems = GetAdditionalItems((IAdditionalItemPriceProvider)superSalePriceProvider);

            var converterPackOffer = new Offer(superSalePriceProvider.GetUnlimitedPrice(), Products.ConverterTabletsPackUnlimited, PackType.Everything,
                                               OfferType.Unlimited, _currency, null, 0, additionalItems);

            return converterPackOffer;
        }

        /// <summary>
        /// The price comes from GetDiscountPrice and the crossed-out price is 0. The same provider
        /// must also implement IAdditionalItemPriceProvider for the add-ons.
        /// </summary>
        public IOffer GetDiscountWebPackOffer(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterWebDiscountPackUnlimited, PackType.Web,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));
            
            return converterPackOffer;
        }

        /// <summary>
        /// Same as the web discount offer, with the Gold discount product and PackType.Gold.
        /// </summary>
        public IOffer GetDiscountGoldPackOffers(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterGoldDiscountPackUnlimited, PackType.Gold,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));

            return converterPackOffer;
        }

        /// <summary>
        /// Same as the web discount offer, with the Mp3 discount product and PackType.Mp3.
        /// </summary>
        public IOffer GetDiscountMp3PackOffers(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterMp3DiscountPackUnlimited, PackType.Mp3,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));

            return converterPackOffer;
        }

        /// <summary>
        /// Same as the web discount offer, with the Subtitles discount product and
        /// PackType.Subtitles.
        /// </summary>
        public IOffer GetDiscountSubtitlesPackOffers(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterSubtitlesDiscountPackUnlimited, PackType.Subtitles,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));

            return converterPackOffer;
        }

        /// <summary>
        /// Same as the web discount offer, with the Superspeed discount product and PackType.Speed.
        /// </summary>
        public IOffer GetDiscountSuperSpeedPackOffers(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterSuperspeedDiscountPackUnlimited, PackType.Speed,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));

            return converterPackOffer;
        }

        /// <summary>
        /// Same as the web discount offer, with the Removebranding discount product and
        /// PackType.RemoveBranding.
        /// </summary>
        public IOffer GetDiscountRemoveBrandingPackOffers(IDiscountPriceProvider discountPriceProvider)
        {
            var converterPackOffer = new Offer(discountPriceProvider.GetDiscountPrice(), Products.ConverterRemovebrandingDiscountPackUnlimited, PackType.RemoveBranding,
                                               OfferType.Unlimited, _currency, null, 0, GetAdditionalItems((IAdditionalItemPriceProvider)discountPriceProvider));

            return converterPackOffer;
        }

        /// <summary>
        /// Builds a new array of three Unlimited add-on items on every call, so offers never share
        /// one array. Each item calls GetAdditionalItemPrice separately. If that call returns 5,
        /// all three add-ons are priced 5 and the provider is queried three times.
        /// </summary>
        private IAdditionalOfferItem[] GetAdditionalItems(IAdditionalItemPriceProvider priceProvider)
        {
            var converterIntellivideoAdditionalOffer = new AdditionalOfferItem(Products.ConverterIntellivideoKitContent, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice());

            var converterIntellisubsAdditionalOffer = new AdditionalOfferItem(Products.ConverterIntellisubsKitContent, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice());

            var converterFileFixAdditionalOffer = new AdditionalOfferItem(Products.ConverterFileFixKitContent, OfferType.Unlimited, priceProvider.GetAdditionalItemPrice());

            // The order is Intellivideo, Intellisubs, FileFix.
            return new IAdditionalOfferItem[] { converterIntellivideoAdditionalOffer, converterIntellisubsAdditionalOffer, converterFileFixAdditionalOffer };
        }

        #endregion
    }
}
