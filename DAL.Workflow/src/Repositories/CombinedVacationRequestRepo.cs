using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// Vacation request parts (WF_VacationRequest) and the checks made against the employee's
    /// other requests and recorded leaves. Reads do not track, so a part can be edited or removed
    /// from a mapped copy.
    /// </summary>
    public partial class CombinedVacationRequestRepo
    {
        private readonly WorkflowContext _context;

        public CombinedVacationRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Add(VacationRequest entity)
        {
            _context.WF_VacationRequest.Add(entity);
        }

        public void Edit(VacationRequest entity)
        {
            var saved = _context.WF_VacationRequest.Find(entity.VacationRequestId);
            if (saved != null)
                _context.Entry(saved).CurrentValues.SetValues(entity);
            else
                _context.WF_VacationRequest.Update(entity);
        }

        public void Remove(VacationRequest entity)
        {
            var tracked = _context.WF_VacationRequest.Local.FirstOrDefault(p => p.VacationRequestId == entity.VacationRequestId);
            _context.WF_VacationRequest.Remove(tracked ?? entity);
        }

        /// <summary>
        /// The next unit number: one above the highest saved, 1 for the first request.
        /// </summary>
        public long GetMaxUnitNumber()
        {
            return (_context.WF_VacationRequest.Max(p => (long?)p.UnitNumber) ?? 0) + 1;
        }

        /// <summary>
        /// The saved parts of an employee's request.
        /// </summary>
        public List<VacationRequest> GetUnitRequests(long unitNumber, int employeeId)
        {
            return _context.WF_VacationRequest.AsNoTracking()
                .Where(p => p.UnitNumber == unitNumber && p.EmployeeId == employeeId)
                .OrderBy(p => p.VacationRequestId)
                .ToList();
        }

        /// <summary>
        /// The employee has another request (not a part of this one) overlapping the part's dates;
        /// both ends count.
        /// </summary>
        public bool CheckDuplicateVacationRequest(VacationRequest entity, long vacationRequestId)
        {
            return OtherRequests(entity.EmployeeId, entity.UnitNumber, vacationRequestId)
                .Any(p => p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// The employee has a recorded leave overlapping the part's dates.
        /// </summary>
        public bool CheckDuplicateLeaveTransaction(VacationRequest entity)
        {
            return _context.LeaveTransaction
                .Any(p => p.EmployeeCode == entity.EmployeeId && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// The replacement employee has a vacation request of their own overlapping the part's
        /// dates.
        /// </summary>
        public bool CheckDuplicateReplacementRequest(VacationRequest entity, long vacationRequestId)
        {
            return _context.WF_VacationRequest
                .Any(p => p.EmployeeId == entity.ReplacementEmployeeCode && p.VacationRequestId != vacationRequestId
                       && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// The replacement employee has a recorded leave overlapping the part's dates.
        /// </summary>
        public bool CheckDuplicateReplacementVacation(VacationRequest entity)
        {
            return _context.LeaveTransaction
                .Any(p => p.EmployeeCode == entity.ReplacementEmployeeCode && p.FromDate <= entity.ToDate && p.ToDate >= entity.FromDate);
        }

        /// <summary>
        /// Another request of the employee already compensates the same rest day.
        /// </summary>
        public bool CheckDuplicateCompensationDate(VacationRequest entity)
        {
            return OtherRequests(entity.EmployeeId, entity.UnitNumber, entity.VacationRequestId)
                .Any(p => p.CompensationDate == entity.CompensationDate);
        }

        /// <summary>
        /// The employee's other requests of the vacation type, latest start first.
        /// </summary>
        public List<VacationRequest> GetVacationForCheckRepeat(long? vacationRequestId, int vacationCode, int employeeId)
        {
            return OtherRequests(employeeId, UnitOf(vacationRequestId), vacationRequestId ?? 0)
                .Where(p => p.VacationTypeId == vacationCode)
                .OrderByDescending(p => p.FromDate)
                .ToList();
        }

        /// <summary>
        /// The days of the employee's other requests of the vacation type that start from
        /// dateFrom to dateTo.
        /// </summary>
        public double GetVacationResult(int employeeId, long? vacationRequestId, int vacationCode, DateTime dateFrom, DateTime dateTo)
        {
            return OtherRequests(employeeId, UnitOf(vacationRequestId), vacationRequestId ?? 0)
                .Where(p => p.VacationTypeId == vacationCode && p.FromDate >= dateFrom && p.FromDate <= dateTo)
                .Sum(p => (double?)p.DaysCount) ?? 0;
        }

        /// <summary>
        /// The days of the employee's recorded leaves of the vacation type that start from
        /// dateFrom to dateTo.
        /// </summary>
        public double GetLeaveTransactionByEmpCodeAndVacationCode(int employeeId, int vacationCode, DateTime dateFrom, DateTime dateTo)
        {
            return _context.LeaveTransaction
                .Where(p => p.EmployeeCode == employeeId && p.VacationCode == vacationCode && p.FromDate >= dateFrom && p.FromDate <= dateTo)
                .Sum(p => (double?)p.DaysCount) ?? 0;
        }

        public void AddRequestsFiles(List<RequestsFile> files)
        {
            _context.WF_RequestsFiles.AddRange(files);
        }

        public void RemoveRequestsFiles(long requestId, int requestTypeCode)
        {
            _context.WF_RequestsFiles.RemoveRange(_context.WF_RequestsFiles.Where(p => p.RequestId == requestId && p.RequestTypeCode == requestTypeCode));
        }

        // The employee's requests other than the given part and the parts of unit unitNumber
        // (0: none), so that an edited request is not compared with itself.
        private IQueryable<VacationRequest> OtherRequests(int employeeId, long unitNumber, long vacationRequestId)
        {
            return _context.WF_VacationRequest.AsNoTracking()
                .Where(p => p.EmployeeId == employeeId && p.VacationRequestId != vacationRequestId
                         && (unitNumber == 0 || p.UnitNumber != unitNumber));
        }

        private long UnitOf(long? vacationRequestId)
        {
            return _context.WF_VacationRequest.Where(p => p.VacationRequestId == vacationRequestId)
                .Select(p => p.UnitNumber).FirstOrDefault();
        }
    }
}
