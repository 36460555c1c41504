using System;

namespace DAL.Workflow.Entities.AttendanceRequests
{
    // One part (detail) of an employee's combined vacation request (table WF_VacationRequest);
    // the parts of one request share its UnitNumber.
    public class VacationRequest
    {
        public long VacationRequestId { get; set; }
        public long UnitNumber { get; set; }
        public int EmployeeId { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public double DaysCount { get; set; }
        // An hourly vacation's window on its day (null for whole days).
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        // The payroll period (month) the part falls in.
        public int? Period { get; set; }
        // For a day-off vacation: the rest day worked that it compensates.
        public DateTime? CompensationDate { get; set; }
        public int TrackCode { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public string AddDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        // 0 while undecided.
        public int DepartmentApproval { get; set; }
        public int HRApproval { get; set; }
    }
}
