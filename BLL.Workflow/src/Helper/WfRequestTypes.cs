namespace BLL.Workflow.Helper
{
    // Request types (RequestTypeId of WF_RequestType) of the attendance requests.
    public enum WfRequestTypes
    {
        VacationRequest = (int)DAL.Workflow.Enums.RequestTypeCode.CombinedVacations
    }
}
