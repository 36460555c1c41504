namespace DAL.Workflow.Models
{
    // A row of the ERP client's Branches table.
    public class BranchModel
    {
        public int BranchId { get; set; }
    }
}
