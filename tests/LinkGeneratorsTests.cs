/*
 * Checks each link generator end to end, comparing whole links or their prefixes, and checks what
 * each one reports to the recording sender and analytics. FastSpring and contextual commerce links
 * are built with no HTTP at all. Paddle generators get an HttpClient whose handler either echoes
 * the posted form into a checkout url or, in the refusal test, answers with status 400.
 * TestEnvironmentProvider drives the environment choice. One test reads the process-wide
 * split-test group to know which product id to expect.
 */
using System;
using System.Net.Http;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Payments.Tests.TestDoubles;
using Paddle;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.Payments.Tests
{
    public class LinkGeneratorsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so these recorders start empty and Sent[0] is
        /// the running test's first link.
        /// </summary>
        private readonly RecordingWebPaymentAnalyticsSender _sender = new RecordingWebPaymentAnalyticsSender();
        private readonly RecordingAnalytics _analytics = new RecordingAnalytics();

        [Fact]
        public void FastSpringLink_IsTheLiveOneStepCheckoutWithPriceCurrencyReferrerAndSession()
        {
            var paymentInfo = new TestPaymentInfo(Products.FileFixPackUnlimited);

            var link = new FacFastSpringLinkGenerator().GenerateLinkFor(paymentInfo);

            // The query has no mode field and no coupon field, so both were null, and the
            // remaining fields follow AddQueryParameters order: price, currency, referrer,
            // session.
            Assert.Equal($"https://sites.fastspring.com/dravoto/instant/dravotoaudioconverterinfinitepackunlimited?price=29.95&currency=EUR&referrer={paymentInfo.PaymentSessionId}&session={paymentInfo.PaymentSessionId}", link);
        }

        [Fact]
        public void FastSpringWithPaypalLink_IsTheTestStoresTwoStepPageWithItsOwnId()
        {
            var paymentInfo = new TestPaymentInfo(Products.FileFixPackSubscription);

            var link = new FacFastspringWithPaypalLinkGenerator().GenerateLinkFor(paymentInfo);

            // mode=test comes first because it precedes the other fields in GenerateLink.
            Assert.Equal($"https://sites.fastspring.com/dravoto/product/dravotoaudioconverterinfinitepack1yearppt?mode=test&price=29.95&currency=EUR&referrer={paymentInfo.PaymentSessionId}&session={paymentInfo.PaymentSessionId}", link);
        }

        [Fact]
        public void FastSpringLinks_ThrowForUnknownAndUnlistedProducts()
        {
            // Unknown fails with InvalidOperationException, while a product the second generator
            // has no id for gives ArgumentOutOfRangeException, so the two cases throw distinct
            // types.
            Assert.Throws<InvalidOperationException>(() => new FacFastSpringLinkGenerator().GenerateLinkFor(new TestPaymentInfo(Products.Unknown)));
            Assert.Throws<ArgumentOutOfRangeException>(() => new FacFastspringWithPaypalLinkGenerator().GenerateLinkFor(new TestPaymentInfo(Products.FvdPackUnlimited)));
        }

        [Fact]
        public void FvcContextualCommerceLink_CarriesTheCanonicalIdAndDiscountsOnlyTheExitOffer()
        {
            var generator = new FvcFastSpringLinkGenerator("DE", _sender, new DefaultUriProvider(new Uri("https://store.example/")));
            var exitOffer = new TestPaymentInfo(Products.ExitOfferMegaPackUnlimited, 39m);

            var exitOfferLink = generator.GenerateLinkFor(exitOffer);
            var otherLink = generator.GenerateLinkFor(new TestPaymentInfo(Products.ConverterMegaPackUnlimited));

            // Only the exit offer gets a nonzero discount, 19 against 0 for the other product;
            // decimals print without trailing zeros, so 39m gives price=39, and the path holds the
            // canonical id.
            Assert.Equal($"https://store.example/exit-offer-mega-pack-unlimited?country=DE&price=39&discount=19&session={exitOffer.PaymentSessionId}", exitOfferLink);
            // The session of this unnamed payment info is not kept, so only the prefix is
            // compared.
            Assert.StartsWith("https://store.example/converter-mega-pack-unlimited?country=DE&price=29.95&discount=0&", otherLink);
            // The sender gets session, product id and link as a tuple; index 0 is the exit offer
            // because it was generated first.
            Assert.Equal((exitOffer.PaymentSessionId, "exit-offer-mega-pack-unlimited", exitOfferLink), _sender.Sent[0]);
        }

        [Fact]
        public void FvdContextualCommerceLink_GoesToTheLiveStoreInProductionAndTheTestStoreOtherwise()
        {
            var paymentInfo = new TestPaymentInfo(Products.TabletsPack1Month);

            var productionLink = new FvdFastSpringContextualCommerceLinkGenerator("US", _sender, new TestEnvironmentProvider(ApplicationEnvironment.Production)).GenerateLinkFor(paymentInfo);
            var stagingLink = new FvdFastSpringContextualCommerceLinkGenerator("US", _sender, new TestEnvironmentProvider(ApplicationEnvironment.Staging)).GenerateLinkFor(paymentInfo);

            // The path here is premiumpacksale, not the canonical form of TabletsPack1Month.
            Assert.Equal($"https://dravoto.onfastspring.com/premiumpacksale?country=US&price=29.95&discount=0&session={paymentInfo.PaymentSessionId}", productionLink);
            Assert.StartsWith("https://dravoto.test.onfastspring.com/premiumpacksale?", stagingLink);
            // The two generators share _sender, and each link is reported once, so two calls give
            // a count of 2.
            Assert.Equal(2, _sender.Sent.Count);
        }

        [Fact]
        public void FvdContextualCommerceLink_TakesThePromotionIdOnlyInTheEnabledSplitTestGroup()
        {
            var generator = new FvdFastSpringContextualCommerceLinkGenerator("US", _sender, new TestEnvironmentProvider(ApplicationEnvironment.Production));
            // SplitTests draws a group once and keeps it for the process, so the expectation
            // follows whichever group this run got; only Enabled adds -with-promotion to the path.
            var suffix = SplitTests.GetSplitTestGroupFor<AdvancedCrossSaleSplitTest>() == AdvancedCrossSaleSplitTest.Groups.Enabled ? "-with-promotion?" : "?";

            var link = generator.GenerateLinkFor(new TestPaymentInfo(Products.PremiumPackSubscription6Months));

            Assert.Contains("/fvd-premium-pack-subscription-6-months" + suffix, link);
            // A product outside this generator's range throws ArgumentOutOfRangeException instead
            // of producing a link.
            Assert.Throws<ArgumentOutOfRangeException>(() => generator.GenerateLinkFor(new TestPaymentInfo(Products.ConverterWebPackUnlimited)));
        }

        [Fact]
        public void CanonicalProductId_ThrowsForUnknown()
        {
            Assert.Throws<InvalidOperationException>(() => OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(Products.Unknown));
        }

        [Fact]
        public void PaddleLink_IsThePayLinkForEverywhereSubscriptionsAndTheDefaultCheckoutOtherwise()
        {
            var generator = CreatePaddleLinkGenerator(ApplicationEnvironment.Staging, new PaddlePayLinkApiHandler());
            var everywhere = new TestPaymentInfo(Products.ConverterMegaPackEverywhereSubscriptionFor12Months);

            var everywhereLink = generator.GenerateLinkFor(everywhere);
            var defaultLink = generator.GenerateLinkFor(new TestPaymentInfo(Products.ConverterMegaPackUnlimited));

            // The handler swaps the vendors host for the pay host and echoes the posted form as
            // the query, so the fields keep the order in which they were added to the dictionary
            // and use customer_country, not country.
            Assert.StartsWith("https://sandbox-pay.paddle.com/checkout/custom?product_id=converter-mega-pack-everywhere-subscription-for-12-months&customer_country=FR&", everywhereLink);
            // The brackets arrive form-encoded as %5B and %5D; the two values are the first and
            // recurring prices posted for this product.
            Assert.EndsWith($"passthrough={everywhere.PaymentSessionId}&prices%5B0%5D=19.99&recurring_prices%5B0%5D=49.99", everywhereLink);
            // A product that is not an Everywhere subscription takes the default checkout, whose
            // own query field stays first, with product_id, country and passthrough appended after
            // '&'.
            Assert.StartsWith("https://sandbox-pay.paddle.com/checkout/1677?quantity_variable=0&product_id=converter-mega-pack-unlimited&country=FR&passthrough=", defaultLink);
            // Sent[0] is the Everywhere link because it was generated first; the default link is
            // reported second.
            Assert.Equal((everywhere.PaymentSessionId, everywhereLink), (_sender.Sent[0].PaymentSessionGuid, _sender.Sent[0].PaymentLink));
            Assert.Equal(defaultLink, _sender.Sent[1].PaymentLink);
        }

        [Fact]
        public void PaddleLink_UsesTheLiveCheckoutAndApiInProduction()
        {
            var generator = CreatePaddleLinkGenerator(ApplicationEnvironment.Production, new PaddlePayLinkApiHandler());

            Assert.StartsWith("https://pay.paddle.com/checkout/custom?", generator.GenerateLinkFor(new TestPaymentInfo(Products.ConverterMegaPackEverywhereSubscription)));
            // Production moves both routes: the API reply lands on the live pay host, and the
            // default checkout is the live page.
            Assert.StartsWith("https://pay.paddle.com/checkout/599767?", generator.GenerateLinkFor(new TestPaymentInfo(Products.FvdPackUnlimited)));
        }

        [Fact]
        public void PaddleLink_FallsBackToTheDefaultCheckoutAndReportsARefusedPayLink()
        {
            var generator = CreatePaddleLinkGenerator(ApplicationEnvironment.Staging, new RefusingPayLinkApiHandler());

            var link = generator.GenerateLinkFor(new TestPaymentInfo(Products.ConverterMegaPackEverywhereSubscription));

            Assert.StartsWith("https://sandbox-pay.paddle.com/checkout/1677?quantity_variable=0&product_id=converter-mega-pack-everywhere-subscription&", link);
            // The refused answer gives exactly one analytics event, whose label carries status
            // 400, and the fallback link is the one the sender received.
            Assert.Contains("400", Assert.Single(_analytics.Events));
            Assert.Equal(link, _sender.Sent[0].PaymentLink);
        }

        private PaddleLinkGenerator CreatePaddleLinkGenerator(ApplicationEnvironment environment, HttpMessageHandler payLinkApi)
        {
            // Both the link sender and IAnalytics are this instance's recorders, and the handler
            // passed in decides whether the pay-link API succeeds.
            return new PaddleLinkGenerator("FR", _sender, new TestEnvironmentProvider(environment), _analytics, new HttpClient(payLinkApi), new TestPricesProvider());
        }
    }
}
