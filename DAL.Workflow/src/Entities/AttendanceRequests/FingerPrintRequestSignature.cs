namespace DAL.Workflow.Entities.AttendanceRequests
{
    // A signer's step on a request (table WF_FingerPrintRequestSignature).
    public class FingerPrintRequestSignature : IRequestSignature
    {
        public long FingerPrintRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
