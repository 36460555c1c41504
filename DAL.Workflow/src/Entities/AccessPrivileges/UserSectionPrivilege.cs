namespace DAL.Workflow.Entities.AccessPrivileges
{
    // A section whose employees a security user may act for.
    public class UserSectionPrivilege
    {
        public int SecurityUserCode { get; set; }
        public string SectionCode { get; set; }
        // The user also has the full-option privilege on the section.
        public bool FullOption { get; set; }
    }
}
