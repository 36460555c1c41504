namespace DAL.Workflow.Entities.BasicData
{
    // A condition set up for a position; promotion requests to the position list them.
    public class PositionCondition
    {
        public int PositionConditionCode { get; set; }
        public string PositionCode { get; set; }
        public int ConditionCode { get; set; }
        public bool IsMandatory { get; set; }
        public Condition ConditionCodeNavgation { get; set; }
    }
}
