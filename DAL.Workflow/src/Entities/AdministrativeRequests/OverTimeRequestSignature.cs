namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_OverTimeRequestSignature).
    public class OverTimeRequestSignature : IRequestSignature
    {
        public long OverTimeRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
