namespace Models.Workflow
{
    // A notification mail: subject, Razor body and the WhatsApp message text.
    public class EmailTemplateDto
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string MessageTemplate { get; set; }
        // What is appended to the subject (a value of the caller's SubjectAppendItems), if anything.
        public int? SubjectAppendCode { get; set; }
    }
}
