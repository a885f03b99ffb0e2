// Stand-in for the outside Common.Tools library: only the members this library calls.
namespace Common.Tools
{
    public enum ApplicationEnvironment
    {
        Production,
        Staging
    }
}
