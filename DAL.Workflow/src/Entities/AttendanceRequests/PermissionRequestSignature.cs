namespace DAL.Workflow.Entities.AttendanceRequests
{
    // A signer's step on a request (table WF_PermissionRequestSignature).
    public class PermissionRequestSignature : IRequestSignature
    {
        public long PermissionRequestSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
    }
}
