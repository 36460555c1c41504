/*
 * IEmployeeRepo.GetEmployeeAttendance returns one of these for an employee and date. It pairs
 * actual time-in and time-out strings with late, short, over and worked minutes and the shift's
 * window.
 */
using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// One row of a monthly attendance table (dbo.TimeAttendYYYYMM), joined with its shift.
    /// </summary>
    public class TimeAttendance
    {
        public DateTime Date { get; set; }
        public string AcTimeIn { get; set; }
        public string AcTimeOut { get; set; }
        /// <summary>
        /// The minute counts are nullable, so a missing count stays distinct from 0.
        /// </summary>
        public int? ComeLateMinutes { get; set; }
        public int? ShortMinutes { get; set; }
        public double? OverMinutes { get; set; }
        public double? WorkMinutes { get; set; }
        /// <summary>
        /// The shift fields, unlike the minute counts, are not nullable.
        /// </summary>
        public int ShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ShiftTimeFrom { get; set; }
        public string ShiftTimeTo { get; set; }
        public int ShiftTimeTypeCode { get; set; }
        public double ShiftWorkingHours { get; set; }
        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
