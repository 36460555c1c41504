namespace BLL.Workflow.Helper
{
    // Status of a request as shown by a push notification.
    public enum RequestStatus
    {
        // Waiting for the next user to log in and sign.
        LogedIn = 4
    }
}
