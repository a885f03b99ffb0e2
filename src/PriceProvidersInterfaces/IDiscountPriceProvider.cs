/*
 * Gives the single price every discount offer method takes.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IDiscountPriceProvider
    {
        decimal GetDiscountPrice();
    }
}
