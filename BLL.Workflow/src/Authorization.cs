namespace BLL.Workflow
{
    /// <summary>
    /// Workflow privileges (SecurityPrivilegeCode) that WfCommenRepo.CheckAuthorization checks.
    /// </summary>
    public enum Authorization
    {
        // The user may give a request a date outside the request type's allowed window.
        ChangeRequestDate = 1360
    }
}
