/*
 * Holds the VacationsBalance balance columns without EmployeeCode, so only Year and Month identify
 * a row.
 */
namespace DAL.Workflow.Models
{
    // An employee's vacation balances of one month (see VacationsBalance).
    public class VacationsBalancesModel
    {
        public int Year { get; set; }
        public int Month { get; set; }
        /// <summary>
        /// Each of the four balances (annual, day-off, holidays, other) has P, T and Due fields,
        /// all nullable.
        /// </summary>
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
