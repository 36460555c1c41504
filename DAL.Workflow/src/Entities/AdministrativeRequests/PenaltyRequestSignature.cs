namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_PenaltyRequestSignatures).
    public class PenaltyRequestSignature : IRequestSignature
    {
        public long PenaltyRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
