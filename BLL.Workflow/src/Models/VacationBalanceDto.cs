/*
 * Carries three vacation balances as doubles: annual, day-off and holiday.
 */
namespace Models.Workflow
{
    public class VacationBalanceDto
    {
        public double AnnualBalance { get; set; }
        public double DayoffBalance { get; set; }
        public double HolidayBalance { get; set; }
    }
}
