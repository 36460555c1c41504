namespace BLL.Workflow.Helper
{
    // Settings screens that ConfigParameter rows belong to (ConfigCategory).
    public enum ConfigCategories
    {
        CONFIGATTENDANCEREQUESTS = 2
    }
}
