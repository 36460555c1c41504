using System;

namespace DAL.Workflow.Entities
{
    public class WF_PermissionRequest
    {
        public long PermissionRequestId { get; set; }
        // The permission's time window on its day.
        public TimeSpan TimeFrom { get; set; }
        public TimeSpan TimeTo { get; set; }
    }
}
