namespace BLL.Workflow.Helper
{
    // Workflow privileges (SecurityPrivilegeCode) that WfCommenRepo.CheckAuthorization checks.
    public enum WorkflowPrivilages
    {
        // The user may add requests at any date, outside the request types' date rules.
        WorkflowAtAnyTime = 1361
    }
}
