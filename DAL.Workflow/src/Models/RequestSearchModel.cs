using SST.ExtensionMethods.Paging;
using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// Filters of a request search; a null filter is not applied.
    /// </summary>
    public class RequestSearchModel
    {
        // The user who searches (whose signatures are listed).
        public int? SrchUserId { get; set; }
        public int? SrchEmployeeId { get; set; }
        public int? SrchRequestType { get; set; }
        // Request dates from and to (both days included).
        public DateTime? SrchFromDate { get; set; }
        public DateTime? SrchToDate { get; set; }
        public string SortColumn { get; set; }
        // The page asked for.
        public PagingRequest PagingRequest { get; set; }
        public SortDirection SortDirection { get; set; }

        // Sorts by the named column instead of the caller's choice.
        public void SetSortByCustomColumn(string column, SortDirection direction)
        {
            SortColumn = column;
            SortDirection = direction;
        }
    }
}
