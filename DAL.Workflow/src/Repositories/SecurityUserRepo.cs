using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class SecurityUserRepo : Repository<SecurityUser>
    {
        public SecurityUserRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The employee linked to the user, or null when the user has none.
        /// </summary>
        public Employee GetEmployeeByUserCode(int userCode)
        {
            return (from user in _context.SecurityUser
                    join employee in _context.Employees on user.EmployeeCode equals (int?)employee.EmployeeCode
                    where user.SecurityUserCode == userCode
                    select employee).FirstOrDefault();
        }
    }
}
