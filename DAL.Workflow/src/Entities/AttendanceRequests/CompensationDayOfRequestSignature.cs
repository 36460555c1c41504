namespace DAL.Workflow.Entities.AttendanceRequests
{
    // A signer's step on a request (table WF_CompensationDayOfRequestSignature).
    public class CompensationDayOfRequestSignature : IRequestSignature
    {
        public long CompensationDayOfRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
