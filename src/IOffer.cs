using System.Collections.Generic;

namespace Monetization.Payments
{
    public interface IOffer
    {
        decimal TotalPrice { get; }

        Products Product { get; }

        PackType PackType { get; }

        OfferType OfferType { get; }

        Currency Currency { get; }

        string Description { get; }

        /// <summary>
        /// The price shown crossed out beside the total; 0 when there is none.
        /// </summary>
        decimal CrossedOutPrice { get; }

        /// <summary>
        /// The add-ons offered with this offer; null when there are none.
        /// </summary>
        IEnumerable<IAdditionalOfferItem> AdditionalItems { get; }
    }
}
