namespace BLL.Workflow.Helper
{
    // The privilege (privilegeType of WfCommenRepo.CheckEmployeePrivilageRequest) a user needs to
    // add a request for an employee: 1 a section privilege, 3 the full-option one.
    public enum EmployeePrivilageRequestEnum
    {
        VacationRequest = 1
    }
}
