/*
 * Keeps the caller's WorkflowContext, used by the GetById overloads and by the WfCommenRepo it
 * builds.
 */
using DAL.Workflow.ApplicationContext;

namespace DAL.Workflow.Repositories
{
    public partial class TrackRepo
    {
        private readonly WorkflowContext _context;

        public TrackRepo(WorkflowContext context)
        {
            _context = context;
        }
    }
}
