namespace DAL.Workflow.Entities.AttendanceRequests
{
    // A signer's step on a request (table WF_CompensationDayOfRequestFinalSignature).
    public class CompensationDayOfRequestFinalSignature : IRequestSignature
    {
        public long CompensationDayOfRequestFinalSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
