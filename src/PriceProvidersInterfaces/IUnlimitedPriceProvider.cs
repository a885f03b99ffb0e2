/*
 * Declares a contract that supplies one decimal price for unlimited access.
 */
namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface IUnlimitedPriceProvider
    {
        decimal GetUnlimitedPrice();
    }
}
