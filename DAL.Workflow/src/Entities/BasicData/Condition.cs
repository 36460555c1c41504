namespace DAL.Workflow.Entities.BasicData
{
    // A condition that a promotion or a new job can require.
    public class Condition
    {
        public int ConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int ConditioncategoryCode { get; set; }
        public ConditionCategory ConditionCategoryCodeNavgation { get; set; }
    }
}
