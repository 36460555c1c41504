namespace DAL.Workflow.Entities.Salary
{
    public class BasisConfiguration
    {
        // A salary band (item).
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // 1 = the band stops the salary payment when it applies.
        public byte? SystemEffect { get; set; }
        public bool? OutofTotal { get; set; }
        // true = a deduction band, false = an allowance.
        public bool IsDeduction { get; set; }
    }
}
