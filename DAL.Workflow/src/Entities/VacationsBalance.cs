namespace DAL.Workflow.Entities
{
    // An employee's vacation balances at the end of one month (table VacationsBalances): for each
    // balance the previous year-end value (P), the value up to the month (T) and the monthly due.
    public class VacationsBalance
    {
        public int EmployeeCode { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public double? PAnnual { get; set; }
        public double? TAnnual { get; set; }
        public double? DueAnnual { get; set; }
        public double? PDayOff { get; set; }
        public double? TDayOff { get; set; }
        public double? DueDayOff { get; set; }
        public double? PHolidays { get; set; }
        public double? THolidays { get; set; }
        public double? DueHolidays { get; set; }
        public double? POther { get; set; }
        public double? TOther { get; set; }
        public double? DueOther { get; set; }
    }
}
