/*
 * Builds a store link from the provider's base URI, the escaped product id and four query fields.
 * It reports the finished link to the web payment sender and then returns it. The session guid
 * comes from Payment and has to be set before GenerateLink.
 */
using System;
using Common.Tools;

namespace Monetization.Payments
{
    /// <summary>
    /// A link to a FastSpring contextual commerce store: the store's URI plus the product id.
    /// </summary>
    public class DirectContextualCommercePayment : Payment
    {
        #region Fields

        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly decimal _totalPrice;
        private readonly IUriProvider _uriProvider;
        private readonly string _productId;
        private readonly string _country;
        private readonly decimal _discount;

        #endregion

        #region Constructors

        public DirectContextualCommercePayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender, decimal totalPrice, IUriProvider uriProvider,
                                               string productId, string country, decimal discount)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _totalPrice = totalPrice;
            _uriProvider = uriProvider;
            _productId = productId;
            _country = country;
            _discount = discount;
        }

        #endregion

        #region Methods

        public override string GenerateLink()
        {
            // Trimming the slash and then adding one gives exactly one separator, whether or not
            // the provider's URI ends in '/'.
            var productUriString = _uriProvider.GetUri().AbsoluteUri.TrimEnd('/') + "/" + Uri.EscapeDataString(_productId);

            // The order here sets the order in the query, and decimals print in the invariant
            // culture, so a 39 price with no discount gives country=DE&price=39&discount=0.
            var link = AddQueryParameters(productUriString, ("country", _country), ("price", _totalPrice), ("discount", _discount), ("session", PaymentSessionGuid));

            // Reporting after the link is built means the sender receives the exact string that is
            // returned.
            _webPaymentAnalyticsSender.SendPaymentLink(PaymentSessionGuid, _productId, link);

            return link;
        }

        #endregion
    }
}
