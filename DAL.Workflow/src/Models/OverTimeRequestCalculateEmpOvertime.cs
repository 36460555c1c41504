using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// An overtime request waiting for its final sign-off, as the batch calculation reads it.
    /// </summary>
    public class OverTimeRequestCalculateEmpOvertime
    {
        public long OverTimeRequestId { get; set; }
        public long OverTimeRequestFinalSignatureId { get; set; }
        public int EmployeeId { get; set; }
        // In the language asked for.
        public string EmployeeName { get; set; }
        public DateTime RequestDate { get; set; }
        public int? OvertimeTypeCode { get; set; }
        public int? DependOn { get; set; }
        public double MinutesCount { get; set; }
    }
}
