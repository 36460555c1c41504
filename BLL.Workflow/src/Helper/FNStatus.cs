namespace BLL.Workflow.Helper
{
    // Status of a push notification.
    public enum FNStatus
    {
        DataSentToFC = 1
    }
}
