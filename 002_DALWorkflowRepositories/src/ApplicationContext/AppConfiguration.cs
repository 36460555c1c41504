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
    }
}
