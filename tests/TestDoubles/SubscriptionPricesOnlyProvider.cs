/*
 * Every price is 1. Tests pass it to GetWebPackOffers and expect InvalidCastException from a
 * factory given only subscription prices.
 */
using Monetization.Payments.PriceProvidersInterfaces;

namespace Monetization.Payments.Tests.TestDoubles
{
    /// <summary>
    /// Lacks the crossed-out, trial and add-on price interfaces.
    /// </summary>
    public class SubscriptionPricesOnlyProvider : ISubscriptionPricesProvider
    {
        public decimal GetInitialShortPeriodPrice() => 1m;
        public decimal GetShortPeriodPrice() => 1m;
        public decimal GetInitialLongPeriodPrice() => 1m;
        public decimal GetLongPeriodPrice() => 1m;
        public decimal GetUnlimitedPeriodPrice() => 1m;
    }
}
