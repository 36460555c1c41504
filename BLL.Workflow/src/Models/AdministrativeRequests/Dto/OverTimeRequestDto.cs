/*
 * Describes one overtime request: its date range and time window, the minutes and hours before and
 * after the pay factor, cost, type, dependence and effect, approval state, and its attachment's
 * name and content.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    // An overtime request as the final sign-off reads and rewrites it.
    public class OverTimeRequestDto
    {
        public long? OverTimeRequestId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime RequestDate { get; set; }
        /// <summary>
        /// Nullable, so a request may have no end date of its own.
        /// </summary>
        public DateTime? RequestDateTo { get; set; }
        public TimeSpan? TimeFrom { get; set; }
        public TimeSpan? TimeTo { get; set; }
        // TimeTo is on the next day.
        public bool IsNextDay { get; set; }
        public double MinutesCount { get; set; }
        /// <summary>
        /// The after-factor amounts are nullable and kept beside MinutesCount and HoursCount, so
        /// both the raw and the factored amounts are stored.
        /// </summary>
        public double? MinutesCountAfterFactor { get; set; }
        public double HoursCount { get; set; }
        public double? HoursCountAfterFactor { get; set; }
        public double? Cost { get; set; }
        public int? OvertimeTypeCode { get; set; }
        public int? DependOn { get; set; }
        public long? PermissionRequestId { get; set; }
        public int? OvertimeEffectCode { get; set; }
        public string CostCenter { get; set; }
        public bool UpdatedFromFinal { get; set; }
        /// <summary>
        /// DepartmentApproval is a nullable byte while FinalApproval is not, so only the department
        /// step can be left unset.
        /// </summary>
        public byte? DepartmentApproval { get; set; }
        public byte FinalApproval { get; set; }
        public int? FinalApprovalTrackCode { get; set; }
        public int RecordAddBy { get; set; }
        public string FileName { get; set; }
        // The attachment's content (base64), filled by GetAttachment.
        public string FileContent { get; set; }
    }
}
