namespace DAL.Workflow.Entities
{
    public class EmployeesExtend
    {
        public int EmployeeExtendCode { get; set; }
        public int? TimeScheduleTypeCode { get; set; }
        // The employee's weekends are not taken out of vacations automatically.
        public bool? OutAutoWeekendDay { get; set; }
    }
}
