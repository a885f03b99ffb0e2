/*
 * Names card networks; Default is value zero, so unset fields read as Default.
 */
namespace Monetization.Payments.Stripe.CardParsing
{
    public enum CardIssuingNetwork
    {
        Default,
        Visa,
        VisaElectron,
        AmericanExpress,
        Maestro,
        Mastercard
    }
}
