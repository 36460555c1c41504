// Stand-in for the maker's shared library (SST.ExtensionMethods.Paging): cuts a query into pages.
using System.Linq;

namespace SST.ExtensionMethods.Paging
{
    public static class PagingExtensions
    {
        // The page asked for (the first page of 10 when no request is given), with the total count.
        public static PagingResult<T> ToPagingResult<T>(this IQueryable<T> source, PagingRequest request)
        {
            request = request ?? new PagingRequest();
            int pageNumber = request.PageNumber < 1 ? 1 : request.PageNumber;
            int pageSize = request.PageSize < 1 ? 10 : request.PageSize;
            return new PagingResult<T>
            {
                Count = source.Count(),
                Items = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(),
                PageNumber = pageNumber,
                PageSize = pageSize
            };
        }
    }
}
