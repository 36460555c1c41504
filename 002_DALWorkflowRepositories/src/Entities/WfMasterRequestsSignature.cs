namespace DAL.Workflow.Entities
{
    // One signer's step on a master request (table WF_MasterRequestsSignature).
    public class WfMasterRequestsSignature
    {
        public int MasterRequestsSignatureCode { get; set; }
        public int MasterRequestCode { get; set; }
        public int UserCode { get; set; }
        // 0: the signature waits for this user now.
        public int Turn { get; set; }
    }
}
