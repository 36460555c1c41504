using System;

namespace Models.Workflow.AttendanceRequests.Dto
{
    // One part of a combined vacation request; VacationRequestId is 0 until it is saved.
    public class CombinedVacationsRequestDetailDto
    {
        public long VacationRequestId { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public double DaysCount { get; set; }
        // The payroll period (month) of the part.
        public int? Period { get; set; }
        // For a day-off vacation: the rest day worked that it compensates.
        public DateTime? CompensationDate { get; set; }
    }
}
