/*
 * Bundles the lists a residence request form loads: residence types, divisions, HR statuses and
 * residency fee types; unlike most sibling forms it carries no employee list.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class ResidenceRequestAllCommonDto
    {
        public List<ResidenceTypeDto> ResidenceTypeListDto { get; set; }
        public List<DivisionDto> DivisionListDto { get; set; }
        public List<HRStatusDto> HRStatusDto { get; set; }
        public List<TypeResidencyFeesDto> TypeResidencyFeesDto { get; set; }
    }
}
