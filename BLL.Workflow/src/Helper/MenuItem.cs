namespace BLL.Workflow.Helper
{
    /// <summary>
    /// System menu codes whose screens keep archived files.
    /// </summary>
    public enum MenuItem
    {
        CircularsDecision = 1,
        ArchiveEmployee = 2
    }
}
