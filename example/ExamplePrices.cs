/*
 * Returns the same constant price from every call, so each interface a factory asks for gets a
 * fixed value.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments.Example
{
    /// <summary>
    /// The caller's prices: one object with every price interface the factories cast to.
    /// </summary>
    public class ExamplePrices : ISubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, ITrialPricesProvider,
                                 IAdditionalItemPriceProvider, IUnlimitedPriceProvider, IDiscountPriceProvider
    {
        /// <summary>
        /// Each initial price pairs with the plain one after it: a short period costs 4.99 first
        /// and 9.99 for each later one.
        /// </summary>
        public decimal GetInitialShortPeriodPrice() => 4.99m;
        public decimal GetShortPeriodPrice() => 9.99m;
        public decimal GetInitialLongPeriodPrice() => 29.99m;
        public decimal GetLongPeriodPrice() => 59.99m;
        public decimal GetUnlimitedPeriodPrice() => 99.99m;
        public decimal GetCrossedOutShortPeriodPrice() => 14.99m;
        public decimal GetCrossedOutLongPeriodPrice() => 89.99m;
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 149.99m;
        public decimal GetInitialTrialPeriodPrice() => 0.99m;
        public decimal GetTrialPeriodPrice() => 6.99m;
        public int GetTrialPeriodLength() => 7;
        public string GetTrialPeriodUnit() => "day";
        public decimal GetCrossedOutTrialPeriodPrice() => 9.99m;
        public decimal GetAdditionalItemPrice() => 4.99m;
        /// <summary>
        /// The exit-offer and super-sale methods read this 39 through IUnlimitedPriceProvider; it
        /// is separate from GetUnlimitedPeriodPrice, 99.99.
        /// </summary>
        public decimal GetUnlimitedPrice() => 39m;
        /// <summary>
        /// Every discount offer method receives this one 49.99 price.
        /// </summary>
        public decimal GetDiscountPrice() => 49.99m;
    }
}
