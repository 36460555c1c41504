using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Users and user types, as master requests resolve their signers.
    public partial class SecurityUserRepo
    {
        public List<UserType> GetUserTypesByIdsList(List<int> userTypeCodes)
        {
            return _context.UserType.Where(p => userTypeCodes.Contains(p.UserTypeCode)).OrderBy(p => p.UserTypeCode).ToList();
        }

        /// <summary>
        /// The employee's user, one of the user type first, or null.
        /// </summary>
        public SecurityUser GetUserByEmployeeCode(int employeeCode, int userTypeCode)
        {
            return _context.SecurityUser.Where(p => p.EmployeeCode == employeeCode)
                .OrderBy(p => p.UserTypeCode == userTypeCode ? 0 : 1).ThenBy(p => p.SecurityUserCode)
                .FirstOrDefault();
        }
    }
}
