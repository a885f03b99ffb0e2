/*
 * Contract for paying an offer for a customer asynchronously, yielding a PaymentResult.
 */
using System.Threading.Tasks;

namespace Monetization.Payments.Stripe
{
    public interface IStripePayments
    {
        Task<PaymentResult> Pay(IOffer offer, Customer customer);
    }
}
