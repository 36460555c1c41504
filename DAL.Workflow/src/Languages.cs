namespace DAL.Workflow
{
    /// <summary>
    /// Values of AppConfiguration.CurrentLanguage. The first language is Arabic; the second,
    /// English, is the one shown when the application runs with several languages.
    /// </summary>
    public static class Languages
    {
        public const int Arabic = 1;
        public const int ar = 1;
        public const int العربية = 1;
        public const int FirstLang = 1;
        public const int English = 2;
        public const int en = 2;
        public const int MultiLanguages = 2;
    }
}
