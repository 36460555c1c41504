namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Request types, by their RequestTypeId in WF_RequestType. The workflow code only casts
    /// codes to it (attachment folders); members join with the code that names them.
    /// </summary>
    public enum RequestType
    {
    }
}
