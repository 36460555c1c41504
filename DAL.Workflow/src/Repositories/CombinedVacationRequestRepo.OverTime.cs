using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // What the overtime final sign-off reads of vacation requests.
    public partial class CombinedVacationRequestRepo
    {
        /// <summary>
        /// The employee's hourly vacation (one with a time window) falling on the dates from
        /// dateFrom to dateTo (dateTo before dateFrom: dateFrom only), or null.
        /// </summary>
        public VacationRequest CheckIfEmpHaveVacationByTime(int employeeId, DateTime dateFrom, DateTime dateTo)
        {
            var from = dateFrom.Date;
            var to = dateTo.Date < from ? from : dateTo.Date;
            return _context.WF_VacationRequest.AsNoTracking()
                .Where(p => p.EmployeeId == employeeId && p.TimeFrom != null && p.TimeTo != null
                         && p.FromDate.Date <= to && p.ToDate.Date >= from)
                .OrderBy(p => p.FromDate)
                .FirstOrDefault();
        }
    }
}
