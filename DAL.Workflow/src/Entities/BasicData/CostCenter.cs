namespace DAL.Workflow.Entities.BasicData
{
    public class CostCenter
    {
        // Column CostCenter (a member cannot share its class's name).
        public string CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // The section code that requests charged to the cost center find their approvers in.
        public string HirarchyCode { get; set; }
    }
}
