using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A position condition chosen on a promotion request (table WF_PromotionRequestCondition).
    public class PromotionRequestCondition
    {
        public int PromotionRequestCode { get; set; }
        public int PositionConditionCode { get; set; }
        public PositionCondition PositionConditionCodeNavgation { get; set; }
    }
}
