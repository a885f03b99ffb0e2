/*
 * Stripe operation outcomes, with separate statuses for invalid card number, CVC, expiry year and
 * month.
 */
namespace Monetization.Payments.Stripe
{
    public enum StripeOperationStatus
    {
        Success,
        Fail,
        CommonStripeError,
        InvalidCardNumber,
        InvalidCVC,
        InvalidExpiryYear,
        InvalidExpiryMonth,
    }
}
