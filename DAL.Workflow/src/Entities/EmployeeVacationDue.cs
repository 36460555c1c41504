/*
 * Holds an employee's vacation balances for one balance year as twelve monthly snapshots of each
 * of three kinds: annual, day-off and holiday. Each row pairs an EmployeeCode with a DueYear.
 * Every balance is nullable, so a month with no figure reads as null rather than zero.
 */
namespace DAL.Workflow.Entities
{
    // An employee's vacation balances of one balance year, as they stand at the end of each month (1 to 12).
    public class EmployeeVacationDue
    {
        /// <summary>
        /// Employee whose balances these are; with DueYear it picks one year's row.
        /// </summary>
        public int EmployeeCode { get; set; }
        public int DueYear { get; set; }
        /// <summary>
        /// The suffix is the month: AnnualBalance3 is the annual balance as it stands at the end of
        /// month 3 of the balance year.
        /// </summary>
        public double? AnnualBalance1 { get; set; }
        public double? AnnualBalance2 { get; set; }
        public double? AnnualBalance3 { get; set; }
        public double? AnnualBalance4 { get; set; }
        public double? AnnualBalance5 { get; set; }
        public double? AnnualBalance6 { get; set; }
        public double? AnnualBalance7 { get; set; }
        public double? AnnualBalance8 { get; set; }
        public double? AnnualBalance9 { get; set; }
        public double? AnnualBalance10 { get; set; }
        public double? AnnualBalance11 { get; set; }
        public double? AnnualBalance12 { get; set; }
        /// <summary>
        /// Day-off balance at the end of each month, numbered the same way.
        /// </summary>
        public double? DayoffBalance1 { get; set; }
        public double? DayoffBalance2 { get; set; }
        public double? DayoffBalance3 { get; set; }
        public double? DayoffBalance4 { get; set; }
        public double? DayoffBalance5 { get; set; }
        public double? DayoffBalance6 { get; set; }
        public double? DayoffBalance7 { get; set; }
        public double? DayoffBalance8 { get; set; }
        public double? DayoffBalance9 { get; set; }
        public double? DayoffBalance10 { get; set; }
        public double? DayoffBalance11 { get; set; }
        public double? DayoffBalance12 { get; set; }
        /// <summary>
        /// Holiday balance at the end of each month, numbered the same way.
        /// </summary>
        public double? HolidayBalance1 { get; set; }
        public double? HolidayBalance2 { get; set; }
        public double? HolidayBalance3 { get; set; }
        public double? HolidayBalance4 { get; set; }
        public double? HolidayBalance5 { get; set; }
        public double? HolidayBalance6 { get; set; }
        public double? HolidayBalance7 { get; set; }
        public double? HolidayBalance8 { get; set; }
        public double? HolidayBalance9 { get; set; }
        public double? HolidayBalance10 { get; set; }
        public double? HolidayBalance11 { get; set; }
        public double? HolidayBalance12 { get; set; }
    }
}
