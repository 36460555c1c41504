/*
 * Carries the employee list and resignation reasons for a resignation request form, the vacation
 * balance, and whether a disclaimer request exists.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResignationRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<ResignationReasonDto> ResignationReasonListDto { get; set; }
        public VacationBalanceDto VacationBalanceDto { get; set; }
        public bool IsThereDisclaimerRequest { get; set; }
    }
}
