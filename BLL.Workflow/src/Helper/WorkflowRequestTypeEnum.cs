namespace BLL.Workflow.Helper
{
    // Request types (RequestTypeId of WF_RequestType) of the signature notifications.
    public enum WorkflowRequestTypeEnum
    {
        OverTimeRequestFinalSig = (int)DAL.Workflow.Enums.RequestTypeCode.FinalOverTime
    }
}
