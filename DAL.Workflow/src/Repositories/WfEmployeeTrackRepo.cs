using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class WfEmployeeTrackRepo
    {
        private readonly WorkflowContext _context;

        public WfEmployeeTrackRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The employee's ordinary track for the request type (not the over-budget one, nor one
        /// tied to a vacation type), or null.
        /// </summary>
        public WfTrack GetEmployeeTrackReturnTrack(int employeeId, int requestTypeId)
        {
            return _context.WF_EmployeeTrack
                .Where(p => p.EmployeeCode == employeeId && p.Track.RequestTypeId == requestTypeId
                         && !p.Track.IsOverloadBudget && p.Track.VacationTypeCode == null)
                .OrderBy(p => p.TrackId)
                .Select(p => p.Track)
                .FirstOrDefault();
        }
    }
}
