/*
 * Bundles the lookup lists a general request screen loads together: employees to choose from and
 * general request types.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class GeneralRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<GeneralRequestTypeDto> GeneralTypeListDto { get; set; }
    }
}
