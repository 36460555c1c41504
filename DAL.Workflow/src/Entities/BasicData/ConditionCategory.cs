/*
 * Category lookup row; Condition reaches it through ConditioncategoryCode and its navigation.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class ConditionCategory
    {
        public int ConditionCategoryCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
