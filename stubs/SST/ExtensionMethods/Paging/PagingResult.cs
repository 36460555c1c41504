// Stand-in for the maker's shared library (SST.ExtensionMethods.Paging): one page of items.
using System.Collections.Generic;

namespace SST.ExtensionMethods.Paging
{
    public class PagingResult<T>
    {
        public List<T> Items { get; set; } = new List<T>();
        // The number of items of all pages.
        public int Count { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
