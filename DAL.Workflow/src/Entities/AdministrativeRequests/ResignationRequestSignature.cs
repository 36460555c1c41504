namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_ResignationRequestSignature).
    public class ResignationRequestSignature : IRequestSignature
    {
        public long ResignationRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
