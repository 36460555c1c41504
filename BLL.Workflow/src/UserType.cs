namespace BLL.Workflow
{
    /// <summary>
    /// Codes of the security user types (UserTypeCode of the UserType table). In BLL.Workflow so
    /// that every app service reaches it, as MasterRequestsAppService does without a using of
    /// BLL.Workflow.Helper.
    /// </summary>
    public enum UserType
    {
        Employee = 1,
        PotentialEmployee = 2,
        Finance = 3,
        Personnel = 4,
        HRHead = 5,
        PersonnelSuperviser = 6,
        ICOverrall = 7,
        TalentAquisation = 8,
        JobDescription = 9
    }
}
