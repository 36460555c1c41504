/*
 * A work shift type: its time window, a time type code, optional flexible hours and a flag about
 * minutes before time-in.
 */
namespace DAL.Workflow.Entities
{
    public class ShiftsTypes
    {
        public int ShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        /// <summary>
        /// The times are strings, not TimeSpan, so readers must parse them.
        /// </summary>
        public string ShiftTimeFrom { get; set; }
        public string ShiftTimeTo { get; set; }
        public int ShiftTimeTypeCode { get; set; }
        // Hours of a flexible shift; may be unset.
        public double? WorkingHours { get; set; }
        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
