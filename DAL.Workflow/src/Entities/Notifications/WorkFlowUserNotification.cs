using System;

namespace DAL.Workflow.Entities.Notifications
{
    // A notification a user sees in the workflow (the subject and body of a step's mail).
    public class WorkFlowUserNotification
    {
        public int WorkFlowUserNotificationCode { get; set; }
        // The user notified.
        public int SecurityUserCode { get; set; }
        public int RequestId { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime NotificationDate { get; set; }
        // The user whose action sent it.
        public int AddBy { get; set; }
    }
}
