/*
 * Carries the employee and lookup lists used by a card request, plus a flag saying whether the
 * employee's e-mail may be edited.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class CardRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LookupDto> LookupDtoListDto { get; set; }
        public List<LookupDto> QuantityListDto { get; set; }
        public bool WFEmployeeEmailIsNotEditable { get; set; }
    }
}
