/*
 * Adds to the shared MissionPlace repository a lookup of the places that are allowed for one
 * level.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class MissionPlaceRepo : Repository<MissionPlace>
    {
        public MissionPlaceRepo(WorkflowContext context) : base(context)
        {
        }

        // The mission places that MissionPlaceLevel allows for the level.
        public List<MissionPlace> GetMissionPlaceByLevel(int levelCode)
        {
            // A place is returned once if any MissionPlaceLevel row pairs it with the level. A
            // level with no rows gives an empty list.
            return _context.Set<MissionPlace>()
                .Where(p => _context.MissionPlaceLevel.Any(l => l.LevelCode == levelCode && l.MissionPlaceCode == p.MissionPlaceCode))
                .OrderBy(p => p.MissionPlaceCode)
                .ToList();
        }
    }
}
