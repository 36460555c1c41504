namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Codes of the security user types (UserTypeCode of the UserType table).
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
