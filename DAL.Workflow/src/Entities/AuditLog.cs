using System;

namespace DAL.Workflow.Entities
{
    // A saved entity change (table AuditLog), written by UnitOfWork.LogSaveChangesData.
    public class AuditLog
    {
        public long AuditLogId { get; set; }
        public string TableName { get; set; }
        public string Action { get; set; }
        public string KeyValues { get; set; }
        public string OldValues { get; set; }
        public string NewValues { get; set; }
        public DateTime AuditDate { get; set; }
    }
}
