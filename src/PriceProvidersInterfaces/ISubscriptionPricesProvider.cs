namespace Monetization.Payments.PriceProvidersInterfaces
{
    public interface ISubscriptionPricesProvider
    {
        /// <summary>
        /// Price of the first short period; GetShortPeriodPrice is charged for each one after it.
        /// </summary>
        decimal GetInitialShortPeriodPrice();

        decimal GetShortPeriodPrice();

        /// <summary>
        /// Price of the first long period; GetLongPeriodPrice is charged for each one after it.
        /// </summary>
        decimal GetInitialLongPeriodPrice();

        decimal GetLongPeriodPrice();

        decimal GetUnlimitedPeriodPrice();
    }
}
