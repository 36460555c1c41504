/*
 * Flattens a final sign-off step and its overtime request into one row: the step's ids, status and
 * comment, the employee, the request dates, actual minutes split into morning and evening, the
 * effect and the cost center.
 */
using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    // A row of the user's final sign-off list.
    public class OverTimeRequestFinalSignatureGridDto
    {
        public long OverTimeRequestId { get; set; }
        public long OverTimeRequestFinalSignatureId { get; set; }
        public byte Approved { get; set; }
        public int EmployeeId { get; set; }
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public byte FinalApproval { get; set; }
        public DateTime RecordAddDate { get; set; }
        // The name of the step's status.
        public string DepartmentApprovalName { get; set; }
        public string SignatureComment { get; set; }
        /// <summary>
        /// A nullable byte, while Approved is not, so a row can show a step whose department status
        /// is unset.
        /// </summary>
        public byte? DepartmentApproval { get; set; }
        public bool Closed { get; set; }
        public int? MainType { get; set; }
        public double? ActualMinutes { get; set; }
        public double? ActualMinutesEvening { get; set; }
        public double? ActualMinutesMorning { get; set; }
        public DateTime RequestDate { get; set; }
        public DateTime? RequestDateTo { get; set; }
        /// <summary>
        /// Non-nullable here although it is int? on OverTimeRequestDto, so every row needs a value
        /// for it.
        /// </summary>
        public int OvertimeEffectCode { get; set; }
        public string CostCenter { get; set; }
        public int StepNumber { get; set; }
        public string RequestReason { get; set; }
    }
}
