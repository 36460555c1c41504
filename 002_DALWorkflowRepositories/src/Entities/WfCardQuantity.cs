namespace DAL.Workflow.Entities
{
    // A quantity of business cards that can be ordered (table WF_CardQuantity).
    public class WfCardQuantity
    {
        public int Quantity { get; set; }
    }
}
