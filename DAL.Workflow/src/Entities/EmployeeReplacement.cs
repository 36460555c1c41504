namespace DAL.Workflow.Entities
{
    // An employee who may stand in for another employee during a vacation.
    public class EmployeeReplacement
    {
        public int EmployeeCode { get; set; }
        public int ReplacementEmployeeCode { get; set; }
    }
}
