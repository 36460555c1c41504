namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_OverTimeRequestFinalSignature).
    public class OverTimeRequestFinalSignature : IRequestSignature
    {
        public long OverTimeRequestFinalSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
