namespace BLL.Workflow.Helper
{
    // Who a notification recipient is for the request.
    public enum RequestPositionPriority
    {
        // The user given by id (the request's creator or a returned-to user).
        Requester = 0
    }
}
