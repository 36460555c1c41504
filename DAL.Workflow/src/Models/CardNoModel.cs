namespace DAL.Workflow.Models
{
    // A row of WF_CardQuantity: a quantity of business cards that can be ordered.
    public class CardNoModel
    {
        public int Quantity { get; set; }
    }
}
