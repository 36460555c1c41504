namespace BLL.Workflow.Helper
{
    // Result of a signature step.
    public enum ApproveResultEnum
    {
        Approved = 1,
        Rejected = 2
    }
}
