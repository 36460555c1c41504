using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.Notifications;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Users and their mobile tokens in a branch's database.
    public partial class SecurityUserRepo
    {
        /// <summary>
        /// The users among userIdz with at least one mobile token.
        /// </summary>
        public List<int> GetUsersFromMobileToken(List<int> userIdz, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.SecurityUserMobileToken
                .Where(p => userIdz.Contains(p.SecurityUserCode))
                .Select(p => p.SecurityUserCode)
                .Distinct()
                .ToList());
        }

        public List<string> GetUserFcmToken(int userId, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.SecurityUserMobileToken
                .Where(p => p.SecurityUserCode == userId)
                .OrderBy(p => p.SecurityUserMobileTokenCode)
                .Select(p => p.FcmToken)
                .ToList());
        }

        public SecurityUser GetUserById(int userId, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.SecurityUser.FirstOrDefault(p => p.SecurityUserCode == userId));
        }

        /// <summary>
        /// The user linked to the employee in the database of the connection, or null.
        /// </summary>
        public int? GetUserIdByEmployeeCode(int employeeCode, string connection)
        {
            return BranchQuery.Run(_context, connection, context => context.SecurityUser
                .Where(p => p.EmployeeCode == employeeCode)
                .OrderBy(p => p.SecurityUserCode)
                .Select(p => (int?)p.SecurityUserCode)
                .FirstOrDefault());
        }

        /// <summary>
        /// Saves the users' notifications in the branch's database at once, apart from the unit of
        /// work's pending changes.
        /// </summary>
        public void AddUserNotifications(List<WorkFlowUserNotification> notifications, int branchId)
        {
            using (var context = new WorkflowContext())
            {
                context.Database.SetConnectionString(branchId == 0 ? ConnectionManager.BranchConnectionString : ConnectionManager.GetConnectionStringByBranch(branchId));
                context.WorkFlowUserNotification.AddRange(notifications);
                context.SaveChanges();
            }
        }
    }
}
