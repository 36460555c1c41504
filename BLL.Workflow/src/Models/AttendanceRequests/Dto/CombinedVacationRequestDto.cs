using System;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    /// <summary>
    /// A combined vacation request: one or more parts (details) for one employee, or for each
    /// employee of EmployeeCodes. The part-level members (dates, type, days, id) hold the part
    /// being checked or saved.
    /// </summary>
    public class CombinedVacationRequestDto
    {
        public long? VacationRequestId { get; set; }
        // 0 for a new request.
        public long UnitNumber { get; set; }
        public int EmployeeId { get; set; }
        // Comma list of employee codes ("12,15,40") when the request is for several employees.
        public string EmployeeCodes { get; set; }
        public int TrackCode { get; set; }
        public int AddBy { get; set; }
        public DateTime AddDate { get; set; }
        public string AddDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        public int? ReplacementEmployeeCode { get; set; }
        // Saved from the signing screen: no signatures and no notifications.
        public bool DisplayFromSig { get; set; }
        public bool? ShowVacationTime { get; set; }
        // The adding user may request at any date.
        public bool ProvideWorkflowAtAnyTime { get; set; }
        public int VacationTypeId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string FromDateHijri { get; set; }
        public string ToDateHijri { get; set; }
        public double DaysCount { get; set; }
        public int? Period { get; set; }
        public DateTime? CompensationDate { get; set; }
        // The names of the parts' vacation types, for the mail templates.
        public List<string> VacationTypeNameList { get; set; }
        public List<string> VacationTypeNameArList { get; set; }
        public List<RequestsFileDto> RequestsFiles { get; set; }
        public List<CombinedVacationsRequestDetailDto> CombinedVacationsRequestDetails { get; set; }
    }
}
