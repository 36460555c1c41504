/*
 * Carries what an overtime request form loads at once: the employee, overtime type, allowance
 * type, cost center and depend-on type lists, plus four flags that switch parts of the form on or
 * off.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class OverTimeRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<OverTimeTypeDto> OverTimeTypeListDto { get; set; }
        public List<LookupDto> AllowanceTypeListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<LookupDto> OvertimeDependOnTypeListDto { get; set; }
        public bool CanShowCost { get; set; }
        public bool IsOpenEgyptianLow { get; set; }
        public bool DisplayOverTimeRequestToDate { get; set; }
        public bool OverTimeFinalRequired { get; set; }
    }
}
