namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_AirTicketRequestSignature).
    public class AirTicketRequestSignature : IRequestSignature
    {
        public long AirTicketRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
