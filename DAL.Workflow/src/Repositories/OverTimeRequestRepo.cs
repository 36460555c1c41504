using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class OverTimeRequestRepo
    {
        private readonly WorkflowContext _context;

        public OverTimeRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The request with its final signatures and its track, or null. The row is tracked, so
        /// changes to it are saved with the next commit.
        /// </summary>
        public OverTimeRequest GetById(long overTimeRequestId)
        {
            return _context.WF_OverTimeRequest
                .Include(p => p.WfOverTimeRequestFinalSignatures)
                .Include(p => p.TrackCodeNavigation)
                .FirstOrDefault(p => p.OverTimeRequestId == overTimeRequestId);
        }

        /// <summary>
        /// The request with its employee, final signatures and track, read without tracking.
        /// </summary>
        public OverTimeRequest GetDetails(long overTimeRequestId)
        {
            return _context.WF_OverTimeRequest.AsNoTracking()
                .Include(p => p.EmployeeCodeNavigation)
                .Include(p => p.WfOverTimeRequestFinalSignatures)
                .Include(p => p.TrackCodeNavigation)
                .FirstOrDefault(p => p.OverTimeRequestId == overTimeRequestId);
        }
    }
}
