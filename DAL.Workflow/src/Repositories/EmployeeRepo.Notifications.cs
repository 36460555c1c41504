using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Employees in the database of another branch (its connection string).
    public partial class EmployeeRepo
    {
        /// <summary>
        /// GetEmployeeType in the database of the connection.
        /// </summary>
        public int? GetEmployeeTypeForClient(int employeeId, int userType, int? userId, string connection)
        {
            return BranchQuery.Run(_context, connection, context => new EmployeeRepo(context).GetEmployeeType(employeeId, userType, userId));
        }

        /// <summary>
        /// The employee the request's mails go to, or null.
        /// </summary>
        public Employee GetEmployeeTargetByEmployee(int? employeeId, string connection)
        {
            return BranchQuery.Run(_context, connection, context => context.Employees.FirstOrDefault(p => p.EmployeeCode == employeeId));
        }
    }
}
