/*
 * Kinds of offer; Program prints the kind beside each product.
 */
namespace Monetization.Payments
{
    public enum OfferType
    {
        Unlimited,
        SubscriptionForShortPeriod,
        PremiumSubscriptionForShortPeriod,
        PremiumSubscriptionForLongPeriod,
        TrialShortSpeedPackSubscription
    }
}
