/*
 * Builds a Paddle checkout link for an offer. On each call it chooses a fallback checkout URI by
 * environment and maps the product to its canonical id. For the two MegaPackEverywhere
 * subscriptions it also attaches a first-period and next-period price pair. PaddlePayment receives
 * the analytics, HTTP client and country given at construction, and renders the link after the
 * session Guid is set.
 */
using System;
using System.Net.Http;
using Analytics;
using Common.Tools;
using Monetization.Payments.DefaultPaymentUriProviders;
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments
{
    public class PaddleLinkGenerator : ILinkGenerator
    {
        #region Fields

        private readonly string _country;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IEnvironmentProvider _environmentProvider;
        private readonly IAnalytics _analytics;
        /// <summary>
        /// Kept for PaddlePayment and never disposed by this class.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Read at each link request rather than cached, so prices reflect the provider at that
        /// moment.
        /// </summary>
        private readonly ISubscriptionPricesProvider _pricesProvider;

        private readonly string _defaultProductionUriString = "https://pay.paddle.com/checkout/599767?quantity_variable=0";
        private readonly string _defaultStagingUriString = "https://sandbox-pay.paddle.com/checkout/1677?quantity_variable=0";
        #endregion

        #region Constructors

        public PaddleLinkGenerator(string country, IWebPaymentAnalyticsSender webPaymentAnalyticsSender,
                                   IEnvironmentProvider environmentProvider, IAnalytics analytics, HttpClient httpClient, ISubscriptionPricesProvider pricesProvider)
        {
            _country = country;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _environmentProvider = environmentProvider;
            _analytics = analytics;

            _httpClient = httpClient;

            _pricesProvider = pricesProvider;
        }

        #endregion

        #region Methods

        public string GenerateLinkFor(IPaymentInfo paymentInfo)
        {
            // Any environment other than Production gets the sandbox checkout URI.
            var defaultUriProvider = new DefaultUriProvider(new Uri(_environmentProvider.GetEnvironment() == ApplicationEnvironment.Production ? _defaultProductionUriString : _defaultStagingUriString));

            var advancedSubscription = GetAdvancedSubscription(paymentInfo);

            var paddlePayment = new PaddlePayment(_webPaymentAnalyticsSender, _environmentProvider,
                OfferNameToCanonicalProductIdMapping.GetCanonicalProductId(paymentInfo.Offer.Product),
                _country, defaultUriProvider, _analytics, _httpClient, advancedSubscription);

            paddlePayment.SetPaymentSessionGuid(paymentInfo.PaymentSessionId);

            return paddlePayment.GenerateLink();
        }

        /// <summary>
        /// Only the two MegaPackEverywhere subscriptions get a price pair. Every other product
        /// returns null, so PaddlePayment gets no advanced subscription for them.
        /// </summary>
        private IAdvancedSubscription GetAdvancedSubscription(IPaymentInfo paymentInfo)
        {
            switch (paymentInfo.Offer.Product)
            {
                case Products.ConverterMegaPackEverywhereSubscription:
                    // For the short-period subscription, the first period costs
                    // GetInitialShortPeriodPrice and the next period costs GetShortPeriodPrice.
                    // The 12-month case uses the long-period getters the same way.
                    return new PaddleAdvancedSubscription
                    {
                        FirstPeriodPrice = _pricesProvider.GetInitialShortPeriodPrice(),
                        NextPeriodPrice = _pricesProvider.GetShortPeriodPrice()
                    };

                case Products.ConverterMegaPackEverywhereSubscriptionFor12Months:
                    return new PaddleAdvancedSubscription
                    {
                        FirstPeriodPrice = _pricesProvider.GetInitialLongPeriodPrice(),
                        NextPeriodPrice = _pricesProvider.GetLongPeriodPrice()
                    };

                default:
                    return null;
            }

        }

        #endregion
    }
}
