/*
 * Holds an add-on's product, offer type and price, fixed at construction; Program prints each item
 * as its product and price after the offer.
 */
namespace Monetization.Payments
{
    public class AdditionalOfferItem : IAdditionalOfferItem
    {
        #region Constructors

        public AdditionalOfferItem(Products product, OfferType offerType, decimal price)
        {
            Product = product;
            OfferType = offerType;
            Price = price;
        }

        #endregion

        #region Properties

        public Products Product { get; }

        public OfferType OfferType { get; }

        public decimal Price { get; }

        #endregion
    }
}
