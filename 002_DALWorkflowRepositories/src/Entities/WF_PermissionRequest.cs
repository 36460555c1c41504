namespace DAL.Workflow.Entities
{
    public class WF_PermissionRequest
    {
        public long PermissionRequestId { get; set; }
    }
}
