/*
 * A promotion condition as a selectable row: the user's selection, the condition's code, name and
 * category, and whether it is mandatory.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PromotionRequestConditionDto
    {
        public bool IsSelected { get; set; }
        public int PositionConditionCode { get; set; }
        public string ConditionName { get; set; }
        public bool? IsMandatory { get; set; }
        public int PromotionRequestCode { get; set; }
        public int? ConditionCategoryCode { get; set; }
    }
}
