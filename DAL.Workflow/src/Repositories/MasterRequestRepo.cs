using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class MasterRequestRepo
    {
        // The turn of a signature that waits for its signer now.
        private const int PendingTurn = 0;

        private readonly WorkflowContext _context;

        public MasterRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        public List<WfMasterRequest> GetMasterRequestNumbersByIdz(List<int> masterRequestCodes)
        {
            return _context.WF_MasterRequests.Where(p => masterRequestCodes.Contains(p.MasterRequestCode))
                .OrderBy(p => p.MasterRequestCode).ToList();
        }

        public List<WfMasterRequest> GetMasterRequestNumbersByRequestType(int requestType)
        {
            return _context.WF_MasterRequests.Where(p => p.RequestTypeCode == requestType)
                .OrderBy(p => p.MasterRequestCode).ToList();
        }

        /// <summary>
        /// The number of the user's signatures on master requests of the type that wait for the
        /// user now.
        /// </summary>
        public int GetCountByUser(int userId, int requestType)
        {
            return _context.WF_MasterRequests.Where(p => p.RequestTypeCode == requestType)
                .SelectMany(p => p.WfMasterRequestsSignatures)
                .Count(p => p.UserCode == userId && p.Turn == PendingTurn);
        }
    }
}
