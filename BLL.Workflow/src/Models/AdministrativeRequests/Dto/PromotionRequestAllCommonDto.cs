/*
 * Gathers in one response what a promotion request form needs: employees, locations, sections,
 * levels, positions, cost centers and reasons to choose from, the promotion conditions, penalty
 * categories with counts, salary items with current and new values and their details, and whether
 * the confirmed approval is shown.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PromotionRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LocationDto> LocationListDto { get; set; }
        public List<SectionDto> SectionListDto { get; set; }
        public List<LevelDto> LevelListDto { get; set; }
        public List<PositionDto> PositionListDto { get; set; }
        public List<CostCenterDto> CostCenterListDto { get; set; }
        public List<PromotionReasonDto> PromotionReasonListDto { get; set; }
        public List<PromotionRequestConditionDto> PromotionRequestConditionDto { get; set; }
        public List<PromotionPenaltyCategoryDto> PromotionPenaltyCategoryDto { get; set; }
        public List<SalaryItemDetailDto> SalaryItemDetailDto { get; set; }
        public List<SalaryItemDto> SalaryItemDto { get; set; }
        public bool ShowConfirmedApproval { get; set; }
    }
}
