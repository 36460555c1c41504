namespace Models.Workflow.Resource
{
    public static class ValidationMessageRes
    {
        public const string MsgCallTechnicalSupport = "Please contact technical support.";
        public const string MsgMobileAppNeedUpdate = "A new version of the mobile app is available. Please update it.";
    }
}
