/*
 * Returns the settable Currency, EUR unless a test changes it.
 */
namespace Monetization.Payments.Tests.TestDoubles
{
    public class TestCurrencyProvider : IOfferCurrencyProvider
    {
        public Currency Currency { get; set; } = Currency.EUR;

        public Currency GetCurrency() => Currency;
    }
}
