/*
 * Lists three completion outcomes; Success is zero, the enum's default value.
 */
namespace Monetization.Payments.Stripe
{
    public enum CompletionResult
    {
        Success,
        StripeError,
        Error,
    }
}
