// Stand-in for the maker's shared library: the workflow code reaches ForEachAsync through its
// SST.ExtensionMethods.Paging using.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SST.ExtensionMethods.Paging
{
    public static class AsyncEnumerableExtensions
    {
        // Runs the action on each item, one after the other.
        public static async Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> action)
        {
            foreach (var item in source)
            {
                await action(item);
            }
        }
    }
}
