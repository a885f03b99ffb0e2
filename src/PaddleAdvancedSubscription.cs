/*
 * Both prices have setters, so a caller can fill them in after construction.
 */
namespace Monetization.Payments
{
    public class PaddleAdvancedSubscription : IAdvancedSubscription
    {
        #region Properties

        public decimal FirstPeriodPrice { get; set; }

        public decimal NextPeriodPrice { get; set; }

        #endregion
    }
}
