namespace DAL.Workflow.Entities.FinancialRequests
{
    // A signer's step on a request (table WF_LoanRequestSignature).
    public class LoanRequestSignature : IRequestSignature
    {
        public long LoanRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
