using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    // A request stored in the shared master request table (WF_MasterRequests).
    public class WfMasterRequest
    {
        public int MasterRequestCode { get; set; }
        public string MasterRequestNo { get; set; }
        public int RequestTypeCode { get; set; }
        public ICollection<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; }
    }
}
