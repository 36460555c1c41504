namespace BLL.Workflow.Helper
{
    // Result of a signature step (the codes of WfApprovalStatus).
    public enum ApproveResultEnum
    {
        Approved = (int)WfApprovalStatus.Approved,
        Rejected = (int)WfApprovalStatus.Refused
    }
}
