// Stand-in for the maker's shared library (SST.ExtensionMethods.Paging): which page a caller asks for.
namespace SST.ExtensionMethods.Paging
{
    public class PagingRequest
    {
        // 1-based page number.
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }
}
