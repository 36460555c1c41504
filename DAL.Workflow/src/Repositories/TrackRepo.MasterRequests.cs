using DAL.Workflow.Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Tracks and their steps, as master requests build their signatures from them.
    public partial class TrackRepo
    {
        /// <summary>
        /// The track with its steps, or null.
        /// </summary>
        public WfTrack GetById(int trackId)
        {
            return _context.WF_Track.Include(p => p.WfTrackDetails).FirstOrDefault(p => p.TrackId == trackId);
        }

        public List<WfTrack> GetTraksByRequestType(int requestTypeId)
        {
            return new WfCommenRepo(_context).GetBranchTrack(0, requestTypeId);
        }
    }
}
