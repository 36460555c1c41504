/*
 * Gathers the choice lists a medical insurance request form needs in one object: employees,
 * relative types and the request statuses.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MedicalInsuranceRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<RelativeTypeDto> RelativeTypeDto { get; set; }
        public List<MedicalInsuranceRequestStatusDto> MedicalInsuranceRequestStatusDto { get; set; }
    }
}
