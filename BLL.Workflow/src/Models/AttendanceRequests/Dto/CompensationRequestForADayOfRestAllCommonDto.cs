/*
 * Holds what a rest-day compensation request form loads together: employees, cost centers,
 * compensation allowance types, allowance types and factor types to choose from, and whether a
 * comment is mandatory.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CompensationRequestForADayOfRestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<CompensationAllowanceTypeDto> CompensationAllowanceTypeListDto { get; set; }
        public List<LookupDto> AllowanceTypeListDto { get; set; }
        public List<FactorTypeDto> FactorTypeListDto { get; set; }
        public bool CompensationCommentMandatory { get; set; }
    }
}
