/*
 * Declares the PaymentResult class in the Stripe namespace; it has no members.
 */
namespace Monetization.Payments.Stripe
{
    public class PaymentResult
    {
    }
}
