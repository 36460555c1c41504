namespace DAL.Workflow.Entities.OrgStructure
{
    public class Position
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        // Range of total salary the position's budget allows.
        public double? MinBudget { get; set; }
        public double? MaxBudget { get; set; }
    }
}
