// Stand-in for the outside SplitTesting library: the split test this library reads.
namespace SplitTesting.Tests
{
    public class AdvancedCrossSaleSplitTest
    {
        public static class Groups
        {
            public const string Disabled = "Disabled";
            public const string Enabled = "Enabled";
        }
    }
}
