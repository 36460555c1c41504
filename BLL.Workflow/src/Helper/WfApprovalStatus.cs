namespace BLL.Workflow.Helper
{
    // Status of a signature and of a request's decision (WF_RequestStatus codes).
    public enum WfApprovalStatus
    {
        Pending = 0,
        Approved = 1,
        Refused = 2,
        // Sent back to an earlier step.
        Inverse = 3
    }
}
