namespace Monetization.Payments
{
    /// <summary>
    /// Each member is named by its ISO 4217 code.
    /// </summary>
    public enum Currency
    {
        USD,
        EUR,
        GBP
    }
}
