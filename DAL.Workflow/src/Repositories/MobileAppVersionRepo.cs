/*
 * Returns every stored mobile app version row in whatever order the database yields, since the
 * query sets no ordering. An empty table gives an empty list.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class MobileAppVersionRepo
    {
        private readonly WorkflowContext _context;

        public MobileAppVersionRepo(WorkflowContext context)
        {
            _context = context;
        }

        public List<WorkFlowMobileAppVersion> GetWorkFlowVersionNumbersList()
        {
            return _context.WorkFlowMobileAppVersion.ToList();
        }
    }
}
