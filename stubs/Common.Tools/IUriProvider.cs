// Stand-in for the outside Common.Tools library: only the members this library calls.
using System;

namespace Common.Tools
{
    public interface IUriProvider
    {
        Uri GetUri();
    }
}
