/*
 * Bundles for a new employees request: employee lookups, positions, cost centers, general types,
 * job types, currencies, sections and job statuses. The job statuses are plain LookupDto pairs,
 * not a typed lookup.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewEmployeesRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<PositionDto> PositionListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<GeneralTypeDto> GeneralTypeListDto { get; set; }
        public List<JobTypeDto> JobTypeListDto { get; set; }
        public List<CurrencyDto> CurrencyListDto { get; set; }
        public List<LookupDto> JobStatusListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
    }
}
