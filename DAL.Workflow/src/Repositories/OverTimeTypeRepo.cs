using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// Overtime types and their time windows. The morning type (8) and the evening type (9) split
    /// a window into its morning and evening parts; a type's window may run past midnight.
    /// </summary>
    public class OverTimeTypeRepo : Repository<OverTimeType>
    {
        public const int MorningTypeCode = 8;
        public const int EveningTypeCode = 9;

        private static readonly TimeSpan OneDay = TimeSpan.FromDays(1);

        public OverTimeTypeRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The part of the window from-to (to before from: to is on the next day) inside the
        /// morning type's window, and (out) the part inside the evening type's window. Only the
        /// windows of the window's first day count. Null when a time or a type is missing.
        /// </summary>
        public TimeSpan? GetTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo, out TimeSpan? eveningTime)
        {
            eveningTime = null;
            var morning = GetById(MorningTypeCode);
            var evening = GetById(EveningTypeCode);
            if (timeFrom == null || timeTo == null || morning == null || evening == null)
                return null;

            var from = timeFrom.Value;
            var to = timeTo.Value < from ? timeTo.Value + OneDay : timeTo.Value;
            eveningTime = Overlap(from, to, evening);
            return Overlap(from, to, morning);
        }

        /// <summary>
        /// The window runs past midnight and ends inside the morning type's window (the next
        /// morning's part is not in GetTimeMorning).
        /// </summary>
        public bool CheckFromAndToTimeMorning(TimeSpan? timeFrom, TimeSpan? timeTo)
        {
            var morning = GetById(MorningTypeCode);
            if (timeFrom == null || timeTo == null || morning == null)
                return false;
            return timeTo < timeFrom && timeTo > morning.FromTime && timeTo <= morning.ToTime;
        }

        /// <summary>
        /// The window runs past midnight and past the end of the morning type's window, so it
        /// holds the whole next morning; overtimeEvening: the window starts in the evening
        /// type's window.
        /// </summary>
        public bool CheckFromAndToTimeEvening(TimeSpan? timeFrom, TimeSpan? timeTo, out bool overtimeEvening)
        {
            overtimeEvening = false;
            var morning = GetById(MorningTypeCode);
            var evening = GetById(EveningTypeCode);
            if (timeFrom == null || timeTo == null || morning == null || evening == null)
                return false;
            overtimeEvening = Holds(evening, timeFrom.Value);
            return timeTo < timeFrom && timeTo >= morning.ToTime;
        }

        /// <summary>
        /// The morning or evening type whose window holds the time (its start included, its end
        /// not), or null.
        /// </summary>
        public OverTimeTypeByTime GetOvertimeTypeByTimeFrom(TimeSpan timeFrom)
        {
            var type = _context.OverTimeType
                .Where(p => p.OverTimeTypeCode == MorningTypeCode || p.OverTimeTypeCode == EveningTypeCode)
                .OrderBy(p => p.OverTimeTypeCode)
                .ToList()
                .FirstOrDefault(p => Holds(p, timeFrom));
            return type == null ? null : new OverTimeTypeByTime { OvertimeTypeCode = type.OverTimeTypeCode };
        }

        private static bool Holds(OverTimeType type, TimeSpan time)
        {
            if (type.ToTime > type.FromTime)
                return time >= type.FromTime && time < type.ToTime;
            // The type's window runs past midnight.
            return time >= type.FromTime || time < type.ToTime;
        }

        // The part of from-to (to may be above 24h) inside the type's window of that day, plus
        // the part inside the previous day's window when that one runs past midnight.
        private static TimeSpan Overlap(TimeSpan from, TimeSpan to, OverTimeType type)
        {
            var typeTo = type.ToTime > type.FromTime ? type.ToTime : type.ToTime + OneDay;
            return Overlap(from, to, type.FromTime, typeTo) + Overlap(from, to, type.FromTime - OneDay, typeTo - OneDay);
        }

        private static TimeSpan Overlap(TimeSpan from, TimeSpan to, TimeSpan windowFrom, TimeSpan windowTo)
        {
            var start = from > windowFrom ? from : windowFrom;
            var end = to < windowTo ? to : windowTo;
            return end > start ? end - start : TimeSpan.Zero;
        }
    }
}
