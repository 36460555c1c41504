using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Reads of combined vacation requests: vacation types, their tracks, balances and settings.
    public partial class WfCommenRepo
    {
        public VacationType GetVacationTypeById(int vacationTypeId)
        {
            return _context.VacationType.Find(vacationTypeId);
        }

        /// <summary>
        /// The balance the vacation type is taken from (VacationCollectCode), 0 when none.
        /// </summary>
        public byte GetVacationCollectCode(int vacationTypeId)
        {
            return _context.VacationType.Where(p => p.VacationCode == vacationTypeId)
                .Select(p => p.VacationCollectCode).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// The employee's track for the request type that is tied to the vacation type, 0 when none.
        /// </summary>
        public int GetVacationEmployeeTrackCode(int employeeId, int requestTypeId, int vacationTypeId)
        {
            return _context.WF_EmployeeTrack
                .Where(p => p.EmployeeCode == employeeId && p.Track.RequestTypeId == requestTypeId && p.Track.VacationTypeCode == vacationTypeId)
                .OrderBy(p => p.TrackId)
                .Select(p => p.TrackId)
                .FirstOrDefault();
        }

        /// <summary>
        /// The employee's weekends are not taken out of vacations automatically (false without an
        /// EmployeesExtend row).
        /// </summary>
        public bool GetOutAutoWeekendDay(int employeeId)
        {
            return _context.EmployeesExtend.Where(p => p.EmployeeExtendCode == employeeId)
                .Select(p => p.OutAutoWeekendDay).FirstOrDefault() ?? false;
        }

        /// <summary>
        /// True when the date lies within the days before and after now that the request type
        /// (requestTypeId; 11 for vacations) allows, each limit only when the type sets it. The window
        /// is the same for every vacation type.
        /// </summary>
        public bool RequestDateIsValid(DateTime date, DateTime now, int requestTypeId, int vacationTypeId)
        {
            var requestType = _context.WF_RequestType.FirstOrDefault(p => p.RequestTypeId == requestTypeId);
            if (requestType == null)
                return true;
            return (requestType.AllowedDaysBefore == null || date.Date >= now.Date.AddDays(-requestType.AllowedDaysBefore.Value))
                && (requestType.AllowedDaysAfter == null || date.Date <= now.Date.AddDays(requestType.AllowedDaysAfter.Value));
        }

        public List<ConfigParameter> GetConfigParameterByConfigCategory(int configCategory)
        {
            return _context.ConfigParameter.Where(p => p.ConfigCategory == configCategory).ToList();
        }

        /// <summary>
        /// The payroll month now open in the year: the one after the last closed month (1 when none
        /// is closed, 12 once the whole year is).
        /// </summary>
        public int GetCurrentClosingMonth(int year)
        {
            return Math.Min(GetClosingMonth(year) + 1, 12);
        }

        /// <summary>
        /// The employee's monthly vacation balances (VacationsBalances), by year and month.
        /// </summary>
        public List<VacationsBalancesModel> GetEmpVacationsBalances(int employeeCode)
        {
            return _context.VacationsBalances
                .Where(p => p.EmployeeCode == employeeCode)
                .OrderBy(p => p.Year).ThenBy(p => p.Month)
                .Select(p => new VacationsBalancesModel
                {
                    Year = p.Year,
                    Month = p.Month,
                    PAnnual = p.PAnnual,
                    TAnnual = p.TAnnual,
                    DueAnnual = p.DueAnnual,
                    PDayOff = p.PDayOff,
                    TDayOff = p.TDayOff,
                    DueDayOff = p.DueDayOff,
                    PHolidays = p.PHolidays,
                    THolidays = p.THolidays,
                    DueHolidays = p.DueHolidays,
                    POther = p.POther,
                    TOther = p.TOther,
                    DueOther = p.DueOther
                })
                .ToList();
        }
    }
}
