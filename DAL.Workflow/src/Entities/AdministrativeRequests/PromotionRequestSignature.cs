namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_PromotionRequestSignature).
    public class PromotionRequestSignature : IRequestSignature
    {
        public int PromotionRequestSignatureCode { get; set; }
        public int PromotionRequestCode { get; set; }
        // The signer, stored in column UserCode.
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
