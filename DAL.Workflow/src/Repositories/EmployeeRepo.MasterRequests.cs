using System.Linq;

namespace DAL.Workflow.Repositories
{
    // The employees who sign master requests.
    public partial class EmployeeRepo
    {
        // UserType code of the requester's own step.
        private const int EmployeeUserType = 1;

        /// <summary>
        /// The employee who signs a track step of the employee's request, or null:
        /// - a step with a fixed user (userId): that user's employee;
        /// - the Employee user type (1): the employee;
        /// - any other user type (HR head, finance, personnel, ...): the employee of a user of that
        ///   type, one in the request's section first: otherSectionCode (the section a transfer or
        ///   assignment goes to) when given, else hirarchyCode (the section of the request's cost
        ///   center) when given, else the employee's section; then the lowest user code.
        /// </summary>
        public int? GetEmployeeType(int employeeCode, int userTypeId, int? userId = null, string hirarchyCode = null, string otherSectionCode = null)
        {
            if (userId.HasValue)
                return _context.SecurityUser.Where(p => p.SecurityUserCode == userId).Select(p => p.EmployeeCode).FirstOrDefault();
            if (userTypeId == EmployeeUserType)
                return employeeCode;

            var sectionCode = !string.IsNullOrEmpty(otherSectionCode) ? otherSectionCode
                : !string.IsNullOrEmpty(hirarchyCode) ? hirarchyCode
                : GetEmployeeSectionCode(employeeCode);
            return (from user in _context.SecurityUser
                    join employee in _context.Employees on user.EmployeeCode equals (int?)employee.EmployeeCode
                    where user.UserTypeCode == userTypeId
                    orderby employee.SectionCode == sectionCode ? 0 : 1, user.SecurityUserCode
                    select (int?)employee.EmployeeCode).FirstOrDefault();
        }
    }
}
