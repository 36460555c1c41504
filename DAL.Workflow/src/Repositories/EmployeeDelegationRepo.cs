using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeDelegationRepo
    {
        private readonly WorkflowContext _context;

        public EmployeeDelegationRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The employee's delegation that runs on the day and covers the request type (the BLL's
        /// RequestType), or null. A delegate who is the request's own employee (fromEmpCode) cannot
        /// sign it, so such a delegation does not count.
        /// </summary>
        public EmployeeDelegation GetDelegatorUserId(DateTime date, int employeeCode, Enum requestType, int? fromEmpCode)
        {
            var day = DateTime.SpecifyKind(date.Date, DateTimeKind.Unspecified);
            var requestTypeCode = Convert.ToInt32(requestType);
            return _context.EmployeeDelegation
                .Where(p => p.EmployeeCode == employeeCode && p.FromDate <= day && p.ToDate >= day
                    && (p.RequestTypeCode == null || p.RequestTypeCode == requestTypeCode)
                    && !_context.SecurityUser.Any(u => u.SecurityUserCode == p.DelegateUserId && u.EmployeeCode != null && u.EmployeeCode == fromEmpCode))
                .OrderBy(p => p.EmployeeDelegationCode)
                .FirstOrDefault();
        }
    }
}
