/*
 * Gathers the transfer request form's choices in one object: employees, departments, divisions,
 * sections, positions, levels, cost centers and reasons, plus the conditions list, which reuses
 * the promotion condition row with its selection and mandatory flags.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class TransferRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<PromotionRequestConditionDto> PromotionRequestConditionListDto { get; set; }
        public List<DepartmentDto> DepartmentListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
        public List<PositionDto> PositionListDto { get; set; }
        public List<LevelDto> LevelListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<PromotionReasonDto> PromotionReasonListDto { get; set; }
        public List<DivisionDto> DivisionListDto { get; set; }
    }
}
