using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // An overtime request (table WF_OverTimeRequest) and its final sign-off.
    public class OverTimeRequest
    {
        public long OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        public Employee EmployeeCodeNavigation { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestDateTo { get; set; }
        // The requested window; IsNextDay: TimeTo is on the next day.
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        public bool IsNextDay { get; set; }
        public double MinutesCount { get; set; }
        public double? MinutesCountAfterFactor { get; set; }
        public double HoursCount { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        public double? Cost { get; set; }
        public int? OvertimeTypeCode { get; set; }
        // What the overtime depends on (none, a vacation or a permission request).
        public int? DependOn { get; set; }
        public long? PermissionRequestId { get; set; }
        // Paid as salary or added to the vacation balance.
        public int? OvertimeEffectCode { get; set; }
        public string CostCenter { get; set; }
        public int? MainType { get; set; }
        public string RequestReason { get; set; }
        public string FileName { get; set; }
        // The request's window and cost were rewritten by the final sign-off.
        public bool UpdatedFromFinal { get; set; }
        public byte? DepartmentApproval { get; set; }
        // Result of the final sign-off: 0 pending, else the status of its closing signature.
        public byte FinalApproval { get; set; }
        public int? FinalApprovalTrackCode { get; set; }
        public int? TrackCode { get; set; }
        public WfTrack TrackCodeNavigation { get; set; }
        public bool? Closed { get; set; }
        public DateTime RecordAddDate { get; set; }
        public int RecordAddBy { get; set; }
        public ICollection<OverTimeRequestFinalSignature> WfOverTimeRequestFinalSignatures { get; set; }
    }
}
