/*
 * A result that holds an IsOverloadBudget flag, a byte Status and Massage text.
 */
namespace Models.Workflow
{
    public class CheckPosotionOverloadBudgetDto
    {
        public bool IsOverloadBudget { get; set; }
        public byte Status { get; set; }
        public string Massage { get; set; }
    }
}
