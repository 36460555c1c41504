/*
 * Carries the employee list, direction types and fingerprint types a fingerprint request form
 * chooses from.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class FingerPrintRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LookupDto> DirectionTypeDto { get; set; }
        public List<FingerPrintTypeDto> FingerPrintTypeDto { get; set; }
    }
}
