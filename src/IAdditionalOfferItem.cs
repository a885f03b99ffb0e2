/*
 * Exposes an add-on's product, offer type and price, read-only.
 */
namespace Monetization.Payments
{
    public interface IAdditionalOfferItem
    {
        Products Product { get; }

        OfferType OfferType { get; }

        decimal Price { get; }
    }
}
