/*
 * A schedule type with up to two optional day-off numbers.
 */
namespace DAL.Workflow.Entities
{
    public class TimeScheduleTypes
    {
        public int TimeScheduleTypeCode { get; set; }
        public int? DayoffNumber1 { get; set; }
        public int? DayoffNumber2 { get; set; }
    }
}
