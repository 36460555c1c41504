namespace BLL.Workflow
{
    /// <summary>
    /// The Approved value of a request's signature (the codes of WfApprovalStatus).
    /// </summary>
    public enum SetSignatureStatus
    {
        Wait = (int)Helper.WfApprovalStatus.Pending,
        Approve = (int)Helper.WfApprovalStatus.Approved,
        Refused = (int)Helper.WfApprovalStatus.Refused
    }
}
