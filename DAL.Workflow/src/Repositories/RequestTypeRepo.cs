/*
 * Keeps the caller's WorkflowContext, which GetById hands to BranchQuery.Run; it is never disposed
 * here.
 */
using DAL.Workflow.ApplicationContext;

namespace DAL.Workflow.Repositories
{
    public partial class RequestTypeRepo
    {
        private readonly WorkflowContext _context;

        public RequestTypeRepo(WorkflowContext context)
        {
            _context = context;
        }
    }
}
