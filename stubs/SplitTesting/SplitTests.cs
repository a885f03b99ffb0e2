// Stand-in for the outside SplitTesting library: each split test gets one of its groups,
// drawn at random on the first ask and kept for the life of the process.
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SplitTesting
{
    public static class SplitTests
    {
        #region Fields

        private static readonly ConcurrentDictionary<Type, string> _groups = new ConcurrentDictionary<Type, string>();

        #endregion

        #region Methods

        /// <summary>
        /// The groups of T are the string constants of its nested Groups class.
        /// </summary>
        public static string GetSplitTestGroupFor<T>()
        {
            return _groups.GetOrAdd(typeof(T), splitTest =>
            {
                var groups = splitTest.GetNestedType("Groups").GetFields().Select(field => (string)field.GetRawConstantValue()).ToArray();

                return groups[Random.Shared.Next(groups.Length)];
            });
        }

        #endregion
    }
}
