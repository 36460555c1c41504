namespace DAL.Workflow.Entities.Notifications
{
    // A notification mail template: subject, Razor body and WhatsApp message text.
    public class EmailTemplate
    {
        public int EmailTemplateCode { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string MessageTemplate { get; set; }
        public int? SubjectAppendCode { get; set; }
        // The kind of mail (a value of the callers' mail-template codes) and the employee level
        // the template is for (null: every level).
        public int? MailTemplateCode { get; set; }
        public int? LevelCode { get; set; }
    }
}
