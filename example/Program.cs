/*
 * Runs the library once on fixed example data and prints the results to the console. It first
 * lists the pack offers the two factories build from one ExamplePrices object. It then makes
 * checkout links for a few offers through each link generator, with PrintingAnalytics receiving
 * their reports. The Staging environment sends environment-dependent links to the test store and
 * to the Paddle sandbox API. Paddle links go through an HttpClient whose handler answers the
 * pay-link post itself, without network traffic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Monetization.Payments.DefaultPaymentUriProviders;
using Paddle;

namespace Monetization.Payments.Example
{
    public static class Program
    {
        public static void Main()
        {
            var prices = new ExamplePrices();
            // The factory gets the currency provider at construction; each printed offer shows its
            // own Currency field.
            var factory = new PackOffersFactoryWithTrial(new ExampleCurrency());

            // Premium offers come from FvdPackOffersFactory rather than the trial factory; a
            // second instance is made below for the contextual commerce link.
            PrintOffers("Premium pack", new FvdPackOffersFactory(new ExampleCurrency()).GetPremiumPackOffers(prices));
            PrintOffers("Web pack", factory.GetWebPackOffers(prices));
            PrintOffers("Gold pack", factory.GetGoldPackOffers(prices));
            PrintOffers("Mp3 pack", factory.GetMp3PackOffers(prices));
            PrintOffers("Subtitles pack", factory.GetSubtitlesPackOffers(prices));
            PrintOffers("SuperSpeed pack", factory.GetSuperSpeedPackOffers(prices));
            PrintOffers("RemoveBranding pack", factory.GetRemoveBrandingPackOffers(prices));
            PrintOffers("Mega pack", factory.GetMegaPackOffers(prices));
            PrintOffers("Mega pack Everywhere", factory.GetMegaPackEverywhereOffers(prices));
            // The single-offer methods return one IOffer each, so they are wrapped in an array to
            // reuse PrintOffers; ExamplePrices satisfies each narrower price interface.
            PrintOffers("Exit offer and super sale", new[] { factory.GetPackThroughExitOffer(prices), factory.GetSuperSalePackOffer(prices) });
            PrintOffers("Discount offers", new[] { factory.GetDiscountWebPackOffer(prices), factory.GetDiscountGoldPackOffers(prices), factory.GetDiscountMp3PackOffers(prices),
                                                   factory.GetDiscountSubtitlesPackOffers(prices), factory.GetDiscountSuperSpeedPackOffers(prices), factory.GetDiscountRemoveBrandingPackOffers(prices) });

            var analytics = new PrintingAnalytics();
            var environment = new ExampleEnvironment();
            // Built by hand at 29.95 USD and reused for both classic FastSpring links.
            var fileFixOffer = new Offer(29.95m, Products.FileFixPackUnlimited, PackType.Everything, OfferType.Unlimited, Currency.USD);
            var everywhereOffer = factory.GetMegaPackEverywhereOffers(prices).First();

            PrintLink("FastSpring one-step", new FacFastSpringLinkGenerator(), fileFixOffer);
            PrintLink("FastSpring two-step test store", new FacFastspringWithPaypalLinkGenerator(), fileFixOffer);
            // The URI provider asks the Staging environment on each link, so this link goes to the
            // test store; the exit offer is also built by hand, at 39 USD.
            PrintLink("Contextual commerce, exit offer", new FvcFastSpringLinkGenerator("US", analytics, new DirectContextualCommerceUriProvider(environment)),
                      new Offer(39m, Products.ExitOfferMegaPackUnlimited, PackType.Mega, OfferType.Unlimited, Currency.USD));
            PrintLink("Contextual commerce by environment", new FvdFastSpringContextualCommerceLinkGenerator("US", analytics, environment),
                      new FvdPackOffersFactory(new ExampleCurrency()).GetPremiumPackOffers(prices).First());

            // Disposal at the end of Main ends the client the Paddle generator holds, so every
            // Paddle link has to be made before then.
            using var httpClient = new HttpClient(new PaddlePayLinkApiHandler());
            // analytics is passed both as the link sender and as IAnalytics, so link reports and
            // pay-link failures print the same way.
            var paddleLinkGenerator = new PaddleLinkGenerator("US", analytics, environment, analytics, httpClient, prices);

            PrintLink("Paddle, Mega pack Everywhere subscription", paddleLinkGenerator, everywhereOffer);
            PrintLink("Paddle, Mega pack unlimited", paddleLinkGenerator, factory.GetMegaPackOffers(prices).Last());
        }

        private static void PrintOffers(string title, IEnumerable<IOffer> offers)
        {
            Console.WriteLine(title);

            foreach (var offer in offers)
            {
                // Only SubscriptionOffer carries a next-period price; for example, total 4.99 with
                // next 9.99 prints 4.99 USD, then 9.99, while a plain offer stops after the
                // currency code.
                var nextPeriodPrice = offer is SubscriptionOffer subscription ? $", then {subscription.NextPeriodPrice}" : "";
                // Null add-ons print nothing; otherwise each item shows as product and price,
                // joined by commas.
                var additionalItems = offer.AdditionalItems == null ? "" : ", add-ons: " + string.Join(", ", offer.AdditionalItems.Select(item => $"{item.Product} {item.Price}"));

                Console.WriteLine($"  {offer.Product} ({offer.OfferType}): {offer.TotalPrice} {offer.Currency.ToCurrencyCode()}{nextPeriodPrice}, crossed out {offer.CrossedOutPrice}{additionalItems}");
            }
        }

        private static void PrintLink(string title, ILinkGenerator linkGenerator, IOffer offer)
        {
            Console.WriteLine(title + ", " + offer.Product);
            // A fresh ExamplePaymentInfo per call gives each printed link its own session guid,
            // even when the same offer is linked twice.
            Console.WriteLine("  " + linkGenerator.GenerateLinkFor(new ExamplePaymentInfo(offer)));
        }
    }
}
