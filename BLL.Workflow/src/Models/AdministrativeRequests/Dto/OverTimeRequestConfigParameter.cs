/*
 * Groups the overtime settings as typed properties: hour limits and thresholds as numbers, on/off
 * switches as bools, and modes or periods as ints.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The overtime settings read from ConfigParameter, converted to their types.
    public class OverTimeRequestConfigParameter
    {
        /// <summary>
        /// The minimum is a whole number of hours, while the maximum and the change-track threshold
        /// are doubles, so a value such as 2.5 hours is kept.
        /// </summary>
        public int WFMinOverTimeHoursCount { get; set; }
        public double WFMaxOverTimeHoursCount { get; set; }
        public int WFStartPeriodTransaction { get; set; }
        public int WFMethodOFCalculateOvertime { get; set; }
        public bool WFChangeOvertimeTrack { get; set; }
        public double WFOverTimeHoursCountForChangeTrack { get; set; }
        public bool WFCanShowCost { get; set; }
        public bool WFDependsOnTheMonthOfClosure { get; set; }
        public bool WFRequstOverTimeBeforeToday { get; set; }
        public bool WFDisplayOverTimeRequestToDate { get; set; }
        public double WFOverTimeNumberShiftHours { get; set; }
    }
}
