/*
 * Picks the contextual commerce store's base URI by environment. The environment is asked on each
 * GetUri call, not once at construction, so a provider whose answer changes is followed from the
 * next link on.
 */
using System;
using Common.Tools;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    /// <summary>
    /// The live contextual commerce store in Production, and the test store in any other
    /// environment.
    /// </summary>
    public class DirectContextualCommerceUriProvider : IUriProvider
    {
        #region Fields

        private readonly Uri _productionUri = new Uri("https://dravoto.onfastspring.com/");
        private readonly Uri _testUri = new Uri("https://dravoto.test.onfastspring.com/");
        private readonly IEnvironmentProvider _environmentProvider;

        #endregion

        #region Constructors

        public DirectContextualCommerceUriProvider(IEnvironmentProvider environmentProvider)
        {
            _environmentProvider = environmentProvider;
        }

        #endregion

        #region Methods

        public Uri GetUri()
        {
            // Both URIs end in '/', which DirectContextualCommercePayment trims before it adds the
            // product id.
            return _environmentProvider.GetEnvironment() == ApplicationEnvironment.Production ? _productionUri : _testUri;
        }

        #endregion
    }
}
