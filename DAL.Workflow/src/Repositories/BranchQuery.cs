using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using System;

namespace DAL.Workflow.Repositories
{
    // Runs a query on a branch's database: on the given context when it is the current branch's,
    // otherwise on a context of its own for that branch.
    internal static class BranchQuery
    {
        public static T Run<T>(WorkflowContext context, int branchId, Func<WorkflowContext, T> query)
        {
            if (branchId == 0 || branchId == ConnectionManager.BranchId)
                return query(context);
            return Run(context, ConnectionManager.GetConnectionStringByBranch(branchId), query);
        }

        public static T Run<T>(WorkflowContext context, string connectionString, Func<WorkflowContext, T> query)
        {
            if (string.IsNullOrEmpty(connectionString) || connectionString == context.Database.GetConnectionString())
                return query(context);

            using (var branchContext = new WorkflowContext())
            {
                branchContext.Database.SetConnectionString(connectionString);
                return query(branchContext);
            }
        }
    }
}
