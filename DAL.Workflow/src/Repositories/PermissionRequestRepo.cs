/*
 * Keeps the caller's WorkflowContext for the query in GetById; this class never creates or
 * disposes it.
 */
using DAL.Workflow.ApplicationContext;

namespace DAL.Workflow.Repositories
{
    public partial class PermissionRequestRepo
    {
        private readonly WorkflowContext _context;

        public PermissionRequestRepo(WorkflowContext context)
        {
            _context = context;
        }
    }
}
