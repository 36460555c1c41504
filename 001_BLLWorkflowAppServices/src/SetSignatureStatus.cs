namespace BLL.Workflow
{
    /// <summary>
    /// The Approved value of a request's signature.
    /// </summary>
    public enum SetSignatureStatus
    {
        Wait = 0,
        Approve = 1,
        Refused = 2
    }
}
