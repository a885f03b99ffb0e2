/*
 * Returns the ApplicationEnvironment passed to the constructor on every call, so a test fixes the
 * environment for its whole run.
 */
using Common.Tools;

namespace Monetization.Payments.Tests.TestDoubles
{
    public class TestEnvironmentProvider : IEnvironmentProvider
    {
        private readonly ApplicationEnvironment _environment;

        public TestEnvironmentProvider(ApplicationEnvironment environment)
        {
            _environment = environment;
        }

        public ApplicationEnvironment GetEnvironment() => _environment;
    }
}
