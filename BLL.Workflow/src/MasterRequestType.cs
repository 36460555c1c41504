namespace BLL.Workflow
{
    /// <summary>
    /// The MainType of a master request: 0 for a request of its own; above 0 for a request built on
    /// a parent request (ParentRequestCode).
    /// </summary>
    public enum MasterRequestType
    {
        MainRequest = 0
    }
}
