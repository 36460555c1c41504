namespace Models.Workflow
{
    // Title and body of a push notification, in English and Arabic.
    public class MobileNotificationTemplateDto
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public string Arabic_Title { get; set; }
        public string Arabic_Body { get; set; }
    }
}
