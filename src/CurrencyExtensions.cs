namespace Monetization.Payments
{
    public static class CurrencyExtensions
    {
        #region Methods

        /// <summary>
        /// Returns the ISO 4217 code, such as "USD".
        /// </summary>
        public static string ToCurrencyCode(this Currency currency)
        {
            return currency.ToString();
        }

        #endregion
    }
}
