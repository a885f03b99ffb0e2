/*
 * Tests the pack offer factories against fixed test prices. Each test builds a factory over a
 * TestCurrencyProvider, which returns EUR unless changed. It then asks for offers from a
 * TestPricesProvider whose getters return distinct prices, and checks products, offer types,
 * prices, currency and add-ons. Theory cases name factory methods as strings and run them through
 * CallFactory by reflection. AssertSubscription and AssertUnlimited hold the shared checks for the
 * two offer shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monetization.Payments.Tests.TestDoubles;

namespace Monetization.Payments.Tests
{
    public class PackOffersFactoryTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so these doubles, including a
        /// currency changed in one test, are not shared between tests.
        /// </summary>
        private readonly TestPricesProvider _prices = new TestPricesProvider();
        private readonly TestCurrencyProvider _currencyProvider = new TestCurrencyProvider();

        [Fact]
        public void PremiumPackOffers_AreOneMonthSixMonthsAndUnlimited_InTheCurrencyReadAtConstruction()
        {
            // The currency changes only after construction, so expecting EUR below rather than GBP
            // requires the factory to keep the currency it had when built.
            var factory = new FvdPackOffersFactory(_currencyProvider);
            _currencyProvider.Currency = Currency.GBP;

            var offers = factory.GetPremiumPackOffers(_prices).ToArray();

            Assert.Equal(new[] { Products.PremiumPackSubscription1Month, Products.PremiumPackSubscription6Months, Products.FvdPackUnlimited }, offers.Select(offer => offer.Product));
            // These are the plain short, long and unlimited period prices of TestPricesProvider,
            // not the initial prices such as 1.99.
            Assert.Equal(new[] { 9.99m, 49.99m, 99.99m }, offers.Select(offer => offer.TotalPrice));
            Assert.All(offers, offer => Assert.Equal(Currency.EUR, offer.Currency));
        }

        [Theory]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetWebPackOffers), Products.ConverterWebPackSubscription, Products.ConverterWebTrialSubscriptionKit, Products.ConverterWebPackUnlimited, PackType.Web)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetGoldPackOffers), Products.ConverterGoldPackSubscription, Products.ConverterGoldTrialSubscriptionKit, Products.ConverterGoldPackUnlimited, PackType.Gold)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetMp3PackOffers), Products.ConverterMp3PackSubscription, Products.ConverterMp3TrialSubscriptionKit, Products.ConverterMp3PackUnlimited, PackType.Mp3)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetSubtitlesPackOffers), Products.ConverterSubtitlesPackSubscription, Products.ConverterSubtitlesTrialSubscriptionKit, Products.ConverterSubtitlesPackUnlimited, PackType.Subtitles)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetSuperSpeedPackOffers), Products.ConverterSuperspeedPackSubscription, Products.ConverterSuperspeedTrialSubscriptionKit, Products.ConverterSuperspeedPackUnlimited, PackType.Speed)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetRemoveBrandingPackOffers), Products.ConverterRemovebrandingPackSubscription, Products.ConverterRemovebrandingTrialSubscriptionKit, Products.ConverterRemovebrandingPackUnlimited, PackType.RemoveBranding)]
        public void PackOffersWithTrial_AreSubscriptionTrialAndUnlimitedWithAddOns(string factoryMethod, Products subscription, Products trial, Products unlimited, PackType packType)
        {
            // CallFactory returns object, so the result is cast to a sequence; ToArray fixes the
            // order that the indexes below rely on.
            var offers = ((IEnumerable<IOffer>)CallFactory(factoryMethod)).ToArray();

            // 1.99 total, 14.99 crossed out and 9.99 next period trace to the initial short,
            // crossed-out short and short period prices.
            AssertSubscription(offers[0], subscription, OfferType.SubscriptionForShortPeriod, 1.99m, 14.99m, 9.99m);
            // Every pack is expected to type its trial as TrialShortSpeedPackSubscription; 0.99,
            // 7.99 and 4.99 are the initial, crossed-out and regular trial prices.
            AssertSubscription(offers[1], trial, OfferType.TrialShortSpeedPackSubscription, 0.99m, 7.99m, 4.99m);
            AssertUnlimited(offers[2], unlimited, 99.99m, 149.99m);
            // Only the first offer must lack add-ons; the trial's add-ons are not asserted, and
            // the unlimited offer must carry them.
            Assert.Null(offers[0].AdditionalItems);
            Assert.All(offers, offer => Assert.Equal(packType, offer.PackType));
        }

        [Fact]
        public void MegaPackOffers_HaveShortLongAndUnlimited_AndOnlyTheEverywhereOnesLackAddOns()
        {
            var factory = new PackOffersFactoryWithTrial(_currencyProvider);

            var megaOffers = factory.GetMegaPackOffers(_prices).ToArray();
            var everywhereOffers = factory.GetMegaPackEverywhereOffers(_prices).ToArray();

            // The plain mega short offer is expected as PremiumSubscriptionForShortPeriod, while
            // the everywhere short offer is SubscriptionForShortPeriod; both long offers use
            // 19.99, 69.99 and 49.99.
            AssertSubscription(megaOffers[0], Products.ConverterMegaPackSubscription, OfferType.PremiumSubscriptionForShortPeriod, 1.99m, 14.99m, 9.99m);
            AssertSubscription(megaOffers[1], Products.ConverterMegaPackSubscriptionFor12Months, OfferType.PremiumSubscriptionForLongPeriod, 19.99m, 69.99m, 49.99m);
            AssertUnlimited(megaOffers[2], Products.ConverterMegaPackUnlimited, 99.99m, 149.99m);
            AssertSubscription(everywhereOffers[0], Products.ConverterMegaPackEverywhereSubscription, OfferType.SubscriptionForShortPeriod, 1.99m, 14.99m, 9.99m);
            AssertSubscription(everywhereOffers[1], Products.ConverterMegaPackEverywhereSubscriptionFor12Months, OfferType.PremiumSubscriptionForLongPeriod, 19.99m, 69.99m, 49.99m);
            // Only product, crossed-out price and null add-ons are checked here, so this offer's
            // total price is not asserted.
            Assert.Equal(Products.ConverterMegaPackEverywhereUnlimited, everywhereOffers[2].Product);
            Assert.Equal(149.99m, everywhereOffers[2].CrossedOutPrice);
            Assert.Null(everywhereOffers[2].AdditionalItems);
        }

        [Fact]
        public void ExitAndSuperSaleOffers_AreUnlimitedAtTheUnlimitedPriceWithAddOns()
        {
            var factory = new PackOffersFactoryWithTrial(_currencyProvider);

            var exitOffer = factory.GetPackThroughExitOffer(_prices);
            var superSaleOffer = factory.GetSuperSalePackOffer(_prices);

            // 39 is GetUnlimitedPrice and the crossed-out price must be 0; the limited mega
            // product is still expected with OfferType.Unlimited.
            AssertUnlimited(exitOffer, Products.ConverterMegaPackLimited, 39m, 0m);
            Assert.Equal(PackType.Mega, exitOffer.PackType);
            AssertUnlimited(superSaleOffer, Products.ConverterTabletsPackUnlimited, 39m, 0m);
            Assert.Equal(PackType.Everything, superSaleOffer.PackType);
        }

        [Theory]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountWebPackOffer), Products.ConverterWebDiscountPackUnlimited, PackType.Web)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountGoldPackOffers), Products.ConverterGoldDiscountPackUnlimited, PackType.Gold)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountMp3PackOffers), Products.ConverterMp3DiscountPackUnlimited, PackType.Mp3)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountSubtitlesPackOffers), Products.ConverterSubtitlesDiscountPackUnlimited, PackType.Subtitles)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountSuperSpeedPackOffers), Products.ConverterSuperspeedDiscountPackUnlimited, PackType.Speed)]
        [InlineData(nameof(PackOffersFactoryWithTrial.GetDiscountRemoveBrandingPackOffers), Products.ConverterRemovebrandingDiscountPackUnlimited, PackType.RemoveBranding)]
        public void DiscountOffers_AreUnlimitedAtTheDiscountPriceWithAddOns(string factoryMethod, Products product, PackType packType)
        {
            var offer = (IOffer)CallFactory(factoryMethod);

            // 59 is GetDiscountPrice, with a crossed-out price of 0 for every discount method.
            AssertUnlimited(offer, product, 59m, 0m);
            Assert.Equal(packType, offer.PackType);
        }

        [Fact]
        public void AProviderLackingAPriceInterface_ThrowsInvalidCastException()
        {
            var factory = new PackOffersFactoryWithTrial(_currencyProvider);

            // Through CallFactory the exception would arrive wrapped in TargetInvocationException,
            // so the method is called directly.
            Assert.Throws<InvalidCastException>(() => factory.GetWebPackOffers(new SubscriptionPricesOnlyProvider()));
        }

        /// <summary>
        /// Looks the public method up by name alone and invokes it on a new factory with the shared
        /// prices; a misspelt name makes GetMethod return null and Invoke fail, and an overloaded
        /// name throws AmbiguousMatchException.
        /// </summary>
        private object CallFactory(string factoryMethod)
        {
            return typeof(PackOffersFactoryWithTrial).GetMethod(factoryMethod).Invoke(new PackOffersFactoryWithTrial(_currencyProvider), new object[] { _prices });
        }

        /// <summary>
        /// Assert.IsType demands exactly SubscriptionOffer, not a subclass, and returns the cast
        /// offer; each tuple compares several fields in one assertion.
        /// </summary>
        private static void AssertSubscription(IOffer offer, Products product, OfferType offerType, decimal totalPrice, decimal crossedOutPrice, decimal nextPeriodPrice)
        {
            var subscription = Assert.IsType<SubscriptionOffer>(offer);
            Assert.Equal((product, offerType, Currency.EUR), (subscription.Product, subscription.OfferType, subscription.Currency));
            Assert.Equal((totalPrice, crossedOutPrice, nextPeriodPrice), (subscription.TotalPrice, subscription.CrossedOutPrice, subscription.NextPeriodPrice));
        }

        /// <summary>
        /// Expects these three add-ons in this order, each Unlimited at 2.49, the
        /// GetAdditionalItemPrice value; null AdditionalItems makes Select throw, failing the test.
        /// The offer's concrete type is not checked.
        /// </summary>
        private static void AssertUnlimited(IOffer offer, Products product, decimal totalPrice, decimal crossedOutPrice)
        {
            Assert.Equal((product, OfferType.Unlimited, Currency.EUR), (offer.Product, offer.OfferType, offer.Currency));
            Assert.Equal((totalPrice, crossedOutPrice), (offer.TotalPrice, offer.CrossedOutPrice));
            Assert.Equal(new[] { Products.ConverterIntellivideoKitContent, Products.ConverterIntellisubsKitContent, Products.ConverterFileFixKitContent },
                         offer.AdditionalItems.Select(item => item.Product));
            Assert.All(offer.AdditionalItems, item => Assert.Equal((OfferType.Unlimited, 2.49m), (item.OfferType, item.Price)));
        }
    }
}
