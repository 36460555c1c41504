// Stand-in for the maker's shared library (SST.ExtensionMethods.Paging).
namespace SST.ExtensionMethods.Paging
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
