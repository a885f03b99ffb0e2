namespace Monetization.Payments.PriceProvidersInterfaces
{
    /// <summary>
    /// The prices that should be displayed as crossed out beside the subscription prices.
    /// </summary>
    public interface ICrossedOutSubscriptionPricesProvider
    {
        decimal GetCrossedOutShortPeriodPrice();

        decimal GetCrossedOutLongPeriodPrice();

        decimal GetCrossedOutUnlimitedPeriodPrice();
    }
}
