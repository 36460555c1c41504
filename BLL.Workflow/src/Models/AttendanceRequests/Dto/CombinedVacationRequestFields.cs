using System;

namespace Models.Workflow.AttendanceRequests.Dto
{
    // The fields a combined vacation request's mail template can show.
    public class CombinedVacationRequestFields
    {
        public long UnitNumber { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeNameAr { get; set; }
        // The parts' vacation types, joined with ", ".
        public string VacationTypeName { get; set; }
        public string VacationTypeNameAr { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public double DaysCount { get; set; }
        // The user who added or last changed the request.
        public string ActionByName { get; set; }
        public string ActionByNameAr { get; set; }
        // The recipients' names, joined with ", ".
        public string ToNames { get; set; }
        public string SignatureLink { get; set; }
    }
}
