using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class TrackRepo
    {
        /// <summary>
        /// The track in the branch's database, or null.
        /// </summary>
        public WfTrack GetById(int trackId, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.WF_Track.FirstOrDefault(p => p.TrackId == trackId));
        }
    }
}
