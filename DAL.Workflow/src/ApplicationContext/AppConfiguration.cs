namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Application settings, set by the caller.
    /// </summary>
    public static class AppConfiguration
    {
        // A value of Languages (1 Arabic, 2 English).
        public static int CurrentLanguage { get; set; } = Languages.Arabic;
        public static bool IsHijri { get; set; }
        public static string CountryCode { get; set; }
        // Root folder of the branch's archived files (circulars, employee archive).
        public static string BranchFolder { get; set; }
        // Root folder (or blob prefix on Azure) of the workflow attachments.
        public static string WorkFlowFolder { get; set; }
        // Root URL of the ERP web site that signing links in mails point to; no link when null.
        public static string ErpPublishURL { get; set; }
        // Time zone (system id) of the client's clock; the server's when null.
        public static string ClientTimeZoneId { get; set; }
        // Mail server. When MailPickupDirectory is set, each mail is written there as an .eml file
        // instead of being sent.
        public static string SmtpHost { get; set; }
        public static int SmtpPort { get; set; } = 25;
        public static bool SmtpEnableSsl { get; set; }
        public static string SmtpUserName { get; set; }
        public static string SmtpPassword { get; set; }
        public static string MailFrom { get; set; }
        public static string MailPickupDirectory { get; set; }
        // URL that WhatsApp messages are posted to.
        public static string WhatsAppGatewayUrl { get; set; }
    }
}
