/*
 * Bundles one day's attendance times, shift window and overtime figures for an employee. It is the
 * return type of the GetEmployeeOverTimeMinutes overload in IEmployeeRepo that has no out
 * parameters.
 */
namespace DAL.Workflow.Models
{
    public class EmployeeOverTimeAttandace
    {
        public string AcTimeIn { get; set; }
        public string AcTimeOut { get; set; }
        public string ShiftTimeFrom { get; set; }
        public string overTimeFrom { get; set; }
        public string overTimeTo { get; set; }
        public int ShiftCode { get; set; }
        public double overMinutes { get; set; }
        public double WorkMinutes { get; set; }
        public int ShiftTimeTypeCode { get; set; }
        public double ShiftWorkingHours { get; set; }
        public bool ShifFlexible { get; set; }
        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
