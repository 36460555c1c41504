using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class CompensationAllowanceTypeRepo
    {
        private readonly WorkflowContext _context;

        public CompensationAllowanceTypeRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// True when the day is in the holiday calendar.
        /// </summary>
        public bool CheckHoliday(DateTime date)
        {
            DateTime day = date.Date;
            return _context.Set<HolidaysMap>().Any(p => p.DayDate == day);
        }

        /// <summary>
        /// The types for a normal day (isWeekday 1) or a holiday (0) that fit the level and the day
        /// of the week; a type without a level or a day fits every level or day.
        /// </summary>
        public List<CompensationAllowanceType> CompensationAllowanceTypes(int isWeekday, int levelCode, int dayOfWeek)
        {
            return _context.CompensationAllowanceType
                .Where(p => p.IsWeekday == isWeekday)
                .Where(p => p.LevelCode == null || p.LevelCode == levelCode)
                .Where(p => p.DayOfWeek == null || p.DayOfWeek == dayOfWeek)
                .OrderBy(p => p.CompensationAllowanceTypeCode).ToList();
        }
    }
}
