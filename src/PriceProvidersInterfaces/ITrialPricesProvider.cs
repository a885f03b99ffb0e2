namespace Monetization.Payments.PriceProvidersInterfaces
{
    /// <summary>
    /// Supplies the trial pricing shown and charged during checkout; all prices are decimal to
    /// avoid rounding in money.
    /// </summary>
    public interface ITrialPricesProvider
    {
        /// <summary>
        /// Initial price for the first trial period
        /// </summary>
        decimal GetInitialTrialPeriodPrice();

        /// <summary>
        /// Price after the first trial period has expired
        /// </summary>
        decimal GetTrialPeriodPrice();

        /// <summary>
        /// Counted in the unit returned by GetTrialPeriodUnit, so the length alone has no fixed
        /// duration.
        /// </summary>
        int GetTrialPeriodLength();

        /// <summary>
        /// Day/month/year...
        /// </summary>
        string GetTrialPeriodUnit();

        /// <summary>
        /// The price that should be displayed as crossed out
        /// </summary>
        decimal GetCrossedOutTrialPeriodPrice();
    }
}
