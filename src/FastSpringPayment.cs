/*
 * Makes links to the classic store's checkout pages. The constructor is private, so the two
 * factory methods are the only way to create one. Each factory fixes the page base and the mode.
 * GenerateLink then appends the escaped product id and the query fields.
 */
using System;

namespace Monetization.Payments
{
    /// <summary>
    /// A link to FastSpring's classic store.
    /// </summary>
    public class FastSpringPayment : Payment
    {
        #region Fields

        private const string OneStepUriString = "https://sites.fastspring.com/dravoto/instant/";
        private const string TwoStepUriString = "https://sites.fastspring.com/dravoto/product/";

        private readonly string _pageUriString;
        private readonly string _mode;
        private readonly string _productId;
        private readonly string _coupon;
        private readonly decimal _price;
        private readonly string _referrer;
        private readonly string _currencyCode;

        #endregion

        #region Constructors

        private FastSpringPayment(string pageUriString, string mode, string productId, string coupon, decimal price, string referrer, string currencyCode)
        {
            _pageUriString = pageUriString;
            _mode = mode;
            _productId = productId;
            _coupon = coupon;
            _price = price;
            _referrer = referrer;
            _currencyCode = currencyCode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The live store's one-step (instant) checkout. The coupon is optional.
        /// </summary>
        public static FastSpringPayment CreateOneStepPayment(string productId, string coupon, decimal price, string referrer, string currencyCode)
        {
            // The mode is null, so AddQueryParameters drops it and the one-step link has no mode
            // field; a null coupon is dropped the same way.
            return new FastSpringPayment(OneStepUriString, null, productId, coupon, price, referrer, currencyCode);
        }

        /// <summary>
        /// The test store's two-step checkout, through the product page. The coupon is optional.
        /// </summary>
        public static FastSpringPayment CreateTwoStepTestStorePayment(string productId, string coupon, decimal price, string referrer, string currencyCode)
        {
            // The mode reaches the query as mode=test, the first field of the test-store link.
            return new FastSpringPayment(TwoStepUriString, "test", productId, coupon, price, referrer, currencyCode);
        }

        public override string GenerateLink()
        {
            // Both page constants end in '/', so the id follows directly. Fields keep this order,
            // with nulls skipped: a one-step link with no coupon, a price of 29.95 and EUR has a
            // query that begins price=29.95&currency=EUR.
            return AddQueryParameters(_pageUriString + Uri.EscapeDataString(_productId), ("mode", _mode), ("coupon", _coupon), ("price", _price),
                                      ("currency", _currencyCode), ("referrer", _referrer), ("session", PaymentSessionGuid));
        }

        #endregion
    }
}
