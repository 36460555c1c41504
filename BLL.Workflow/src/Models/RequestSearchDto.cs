using SST.ExtensionMethods.Paging;
using System;

namespace Models.Workflow
{
    // Filters of a request search and the page asked for; a null filter is not applied.
    public class RequestSearchDto
    {
        // The user who searches.
        public int? SrchUserId { get; set; }
        public int? SrchEmployeeId { get; set; }
        public int? SrchRequestType { get; set; }
        public DateTime? SrchFromDate { get; set; }
        public DateTime? SrchToDate { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
