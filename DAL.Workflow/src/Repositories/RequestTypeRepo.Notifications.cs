using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class RequestTypeRepo
    {
        /// <summary>
        /// The request type in the branch's database, or null.
        /// </summary>
        public WfRequestType GetById(int requestTypeId, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.WF_RequestType.FirstOrDefault(p => p.RequestTypeId == requestTypeId));
        }
    }
}
