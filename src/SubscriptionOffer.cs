namespace Monetization.Payments
{
    /// <summary>
    /// The total price is charged for the first period and the next-period price for each period
    /// after it.
    /// </summary>
    public class SubscriptionOffer : Offer
    {
        #region Constructors

        public SubscriptionOffer(decimal totalPrice, Products product, PackType packType, OfferType offerType, Currency currency,
                                 string description = null, decimal crossedOutPrice = 0, decimal nextPeriodPrice = 0)
            : base(totalPrice, product, packType, offerType, currency, description, crossedOutPrice)
        {
            NextPeriodPrice = nextPeriodPrice;
        }

        #endregion

        #region Properties

        public decimal NextPeriodPrice { get; }

        #endregion
    }
}
