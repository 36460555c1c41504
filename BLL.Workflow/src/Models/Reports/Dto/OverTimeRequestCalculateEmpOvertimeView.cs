/*
 * Each row ties an OverTimeRequestId, which may be null, and a final signature id to the employee,
 * the request date and the overtime type. The row then holds the minute counts, with the
 * attendance and shift times kept as strings.
 */
using System;

namespace Models.Workflow.Reports.Dto
{
    // A request of the batch overtime calculation with the minutes computed for it.
    public class OverTimeRequestCalculateEmpOvertimeView
    {
        public long? OverTimeRequestId { get; set; }
        public long OverTimeRequestFinalSignatureId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public DateTime RequestDate { get; set; }
        public int OvertimeTypeCode { get; set; }
        public string OvertimeTypeName { get; set; }
        public int? DependOn { get; set; }
        public double MinutesCount { get; set; }
        public double OverMinutes { get; set; }
        /// <summary>
        /// The actual minutes, both the total and its morning and evening parts, are nullable,
        /// while MinutesCount and OverMinutes always hold a number.
        /// </summary>
        public double? ActualMinutes { get; set; }
        public double? ActualMinutesMorning { get; set; }
        public double? ActualMinutesEvening { get; set; }
        /// <summary>
        /// Attendance and shift times are text, not DateTime, so they must be parsed before they
        /// can be compared.
        /// </summary>
        public string OverTimeFromAttandance { get; set; }
        public string OverTimeToAttandance { get; set; }
        public string ShiftName { get; set; }
        public string ShiftFromTime { get; set; }
        public string ShiftToTime { get; set; }
    }
}
