namespace DAL.Workflow.Models
{
    /// <summary>
    /// One salary band of an employee with its band names.
    /// </summary>
    public class EmployeeSalaryDetails
    {
        public int BandCode { get; set; }
        public double? ItemValue { get; set; }
        public double? NewItemValue { get; set; }
        // The band's amount: its current value.
        public double? Amount { get { return ItemValue; } }
        public string BasisNameAr { get; set; }
        public string BasisNameEn { get; set; }
    }
}
