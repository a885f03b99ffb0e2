/*
 * Names the pack an offer belongs to; Offer stores one.
 */
namespace Monetization.Payments
{
    public enum PackType
    {
        Fvc,
        Web,
        Gold,
        Mega,
        Mp3,
        Subtitles,
        Speed,
        RemoveBranding,
        Everything
    }
}
