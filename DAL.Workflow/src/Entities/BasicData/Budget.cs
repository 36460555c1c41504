namespace DAL.Workflow.Entities.BasicData
{
    public class Budget
    {
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        // Column Budget: the budgeted head count.
        public int? Budget1 { get; set; }
        public int? Actual { get; set; }
    }
}
