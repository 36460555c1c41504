/*
 * Carries what a combined vacation form loads: employees, vacation types and mission places to
 * choose from, and flags for disclaimer, air ticket, salary advance and whether the settlement
 * balance is hidden.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CombinedVacationRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<VacationTypeDto> VacationTypeListDto { get; set; }
        public List<MissionPlaceDto> MissionPlaceListDto { get; set; }
        public bool HaveDisclaimer { get; set; }
        public bool AirTicketRequired { get; set; }
        public bool SalaryAdvanceRequired { get; set; }
        public bool HideSettlementBalance { get; set; }
    }
}
