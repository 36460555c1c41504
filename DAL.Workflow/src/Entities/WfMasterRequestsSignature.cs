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
        // The signer's place in the chain, from 1.
        public int StepNumber { get; set; }
        // SetSignatureStatus: 0 wait, 1 approved, 2 refused.
        public int? Approved { get; set; }
        // The track step's user type the signer stands for.
        public int? UserTypeCode { get; set; }
        // The signer only recommends; the signature does not decide the request.
        public bool IsRecommandOnly { get; set; }
    }
}
