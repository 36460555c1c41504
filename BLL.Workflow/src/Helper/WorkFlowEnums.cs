namespace BLL.Workflow.Helper
{
    // Workflow processes, by the RequestTypeId of WF_RequestType they run under.
    public enum WorkFlowEnums
    {
        RequestFinalSigOvertimeWorkflowProcess = (int)DAL.Workflow.Enums.RequestTypeCode.FinalOverTime
    }
}
