/*
 * Returns the URI given at construction on every call, with no environment check; the tests use it
 * to aim the contextual commerce generator at a fixed store.
 */
using System;
using Common.Tools;

namespace Monetization.Payments.DefaultPaymentUriProviders
{
    public class DefaultUriProvider : IUriProvider
    {
        #region Fields

        private readonly Uri _uri;

        #endregion

        #region Constructors

        public DefaultUriProvider(Uri uri)
        {
            _uri = uri;
        }

        #endregion

        #region Methods

        public Uri GetUri()
        {
            return _uri;
        }

        #endregion
    }
}
