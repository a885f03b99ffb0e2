/*
 * No two price members return the same amount, so an expected value in a test shows which getter
 * supplied it. For example, an offer with total 1.99, crossed-out 14.99 and next period 9.99 came
 * from the initial short, crossed-out short and short period prices. Trial length 7 and unit "day"
 * are the only members that are not prices.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments.Tests.TestDoubles
{
    /// <summary>
    /// Implements every price interface, with a different price for each member.
    /// </summary>
    public class TestPricesProvider : ISubscriptionPricesProvider, ICrossedOutSubscriptionPricesProvider, ITrialPricesProvider,
                                      IAdditionalItemPriceProvider, IUnlimitedPriceProvider, IDiscountPriceProvider
    {
        public decimal GetInitialShortPeriodPrice() => 1.99m;
        public decimal GetShortPeriodPrice() => 9.99m;
        public decimal GetInitialLongPeriodPrice() => 19.99m;
        public decimal GetLongPeriodPrice() => 49.99m;
        public decimal GetUnlimitedPeriodPrice() => 99.99m;
        public decimal GetCrossedOutShortPeriodPrice() => 14.99m;
        public decimal GetCrossedOutLongPeriodPrice() => 69.99m;
        public decimal GetCrossedOutUnlimitedPeriodPrice() => 149.99m;
        public decimal GetInitialTrialPeriodPrice() => 0.99m;
        public decimal GetTrialPeriodPrice() => 4.99m;
        public int GetTrialPeriodLength() => 7;
        public string GetTrialPeriodUnit() => "day";
        public decimal GetCrossedOutTrialPeriodPrice() => 7.99m;
        public decimal GetAdditionalItemPrice() => 2.49m;
        public decimal GetUnlimitedPrice() => 39m;
        public decimal GetDiscountPrice() => 59m;
    }
}
