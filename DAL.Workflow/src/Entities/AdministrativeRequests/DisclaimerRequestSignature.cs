namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_DisclaimerRequestSignature).
    public class DisclaimerRequestSignature : IRequestSignature
    {
        public long DisclaimerRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
