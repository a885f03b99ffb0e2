using System;
using System.Globalization;
using System.Linq;

namespace Monetization.Payments
{
    /// <summary>
    /// A payment link. The session guid is set before GenerateLink, and every link carries it.
    /// </summary>
    public abstract class Payment
    {
        #region Properties

        protected Guid PaymentSessionGuid { get; private set; }

        #endregion

        #region Methods

        public void SetPaymentSessionGuid(Guid paymentSessionGuid)
        {
            PaymentSessionGuid = paymentSessionGuid;
        }

        public abstract string GenerateLink();

        /// <summary>
        /// Appends the parameters to the URI's query, escaped and in the invariant culture. A
        /// parameter whose value is null is left out.
        /// </summary>
        protected static string AddQueryParameters(string uriString, params (string Name, object Value)[] parameters)
        {
            var query = string.Join("&", parameters.Where(parameter => parameter.Value != null)
                                                   .Select(parameter => parameter.Name + "=" + Uri.EscapeDataString(Convert.ToString(parameter.Value, CultureInfo.InvariantCulture))));

            return uriString + (uriString.Contains('?') ? "&" : "?") + query;
        }

        #endregion
    }
}
