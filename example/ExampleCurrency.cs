/*
 * Answers every currency request with US dollars for the example offers.
 */
namespace Monetization.Payments.Example
{
    public class ExampleCurrency : IOfferCurrencyProvider
    {
        public Currency GetCurrency() => Currency.USD;
    }
}
