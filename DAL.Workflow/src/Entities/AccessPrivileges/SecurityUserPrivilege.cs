namespace DAL.Workflow.Entities.AccessPrivileges
{
    // A privilege granted to a security user.
    public class SecurityUserPrivilege
    {
        public int SecurityUserCode { get; set; }
        public int SecurityPrivilegeCode { get; set; }
    }
}
