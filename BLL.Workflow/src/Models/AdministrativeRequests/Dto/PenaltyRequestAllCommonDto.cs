/*
 * Holds the employee lookup and penalties lists that a penalty request form loads together.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PenaltyRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<PenaltiesListDto> PenaltiesListDto { get; set; }
    }
}
