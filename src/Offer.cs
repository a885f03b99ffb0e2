/*
 * Holds an offer's values as given, without checks, read-only after construction;
 * SubscriptionOffer adds a next-period price on top.
 */
using System.Collections.Generic;

namespace Monetization.Payments
{
    public class Offer : IOffer
    {
        #region Constructors

        /// <summary>
        /// Description, crossed-out price and add-ons are optional: left out, they are null, 0 and
        /// null, which Program prints as crossed out 0 with no add-ons text.
        /// </summary>
        public Offer(decimal totalPrice, Products product, PackType packType, OfferType offerType, Currency currency,
                     string description = null, decimal crossedOutPrice = 0, IEnumerable<IAdditionalOfferItem> additionalItems = null)
        {
            TotalPrice = totalPrice;
            Product = product;
            PackType = packType;
            OfferType = offerType;
            Currency = currency;
            Description = description;
            CrossedOutPrice = crossedOutPrice;
            AdditionalItems = additionalItems;
        }

        #endregion

        #region Properties

        public decimal TotalPrice { get; }

        public Products Product { get; }

        public PackType PackType { get; }

        public OfferType OfferType { get; }

        public Currency Currency { get; }

        public string Description { get; }

        public decimal CrossedOutPrice { get; }

        /// <summary>
        /// Kept as the reference passed in; the constructor makes no copy.
        /// </summary>
        public IEnumerable<IAdditionalOfferItem> AdditionalItems { get; }

        #endregion
    }
}
