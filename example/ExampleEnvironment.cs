/*
 * Reports Staging, so environment-driven choices take their non-Production branch.
 */
using Common.Tools;

namespace Monetization.Payments.Example
{
    public class ExampleEnvironment : IEnvironmentProvider
    {
        public ApplicationEnvironment GetEnvironment() => ApplicationEnvironment.Staging;
    }
}
