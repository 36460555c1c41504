namespace Models.Workflow
{
    // Mail switches of the caller's session.
    public class SendMailData
    {
        // Notifications are sent at all.
        public bool IsSendMail { get; set; }
        // The session uses the general password: mails and WhatsApp go to the alternate recipients.
        public bool IsGeneralPassword { get; set; }
    }
}
