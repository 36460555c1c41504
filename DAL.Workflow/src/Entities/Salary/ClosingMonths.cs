namespace DAL.Workflow.Entities.Salary
{
    // A payroll month that has been closed.
    public class ClosingMonths
    {
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
    }
}
