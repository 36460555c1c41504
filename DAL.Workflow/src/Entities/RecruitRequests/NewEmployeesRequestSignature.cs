namespace DAL.Workflow.Entities.RecruitRequests
{
    // A signer's step on a request (table WF_NewEmployeesRequestSignature).
    public class NewEmployeesRequestSignature : IRequestSignature
    {
        public long NewEmployeesRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
