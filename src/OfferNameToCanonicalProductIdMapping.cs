using System;
using System.Text.RegularExpressions;

namespace Monetization.Payments
{
    public static class OfferNameToCanonicalProductIdMapping
    {
        #region Methods

        /// <summary>
        /// The product's name as lower-case words joined by '-': ExitOfferMegaPackUnlimited gives
        /// exit-offer-mega-pack-unlimited, and a number is a word of its own.
        /// </summary>
        public static string GetCanonicalProductId(Products product)
        {
            if (product == Products.Unknown)
            {
                throw new InvalidOperationException("Unknown product");
            }

            return Regex.Replace(product.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[a-z])(?=[0-9])", "-").Replace('_', '-').ToLowerInvariant();
        }

        #endregion
    }
}
