namespace DAL.Workflow.Entities.Salary
{
    public class EmployeeSalaryItem
    {
        // The current value of one salary band of an employee.
        public int EmployeeCode { get; set; }
        public int BandCode { get; set; }
        public double? ItemValue { get; set; }
    }
}
