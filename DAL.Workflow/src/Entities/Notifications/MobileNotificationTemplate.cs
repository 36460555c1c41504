namespace DAL.Workflow.Entities.Notifications
{
    // A push notification template, in English and Arabic.
    public class MobileNotificationTemplate
    {
        public int MobileNotificationTemplateCode { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string Arabic_Title { get; set; }
        public string Arabic_Body { get; set; }
        // The kind of notification and the request type it is for (null: every type).
        public int? NotificationTypeCode { get; set; }
        public int? RequestTypeId { get; set; }
    }
}
