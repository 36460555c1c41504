namespace DAL.Workflow.Entities
{
    // A user of the workflow (table SecurityUser), linked to an employee when the user is one.
    public class SecurityUser
    {
        public int SecurityUserCode { get; set; }
        public int? EmployeeCode { get; set; }
        // The user works across all branches of the client.
        public bool IsGeneral { get; set; }
        // The same user's code shared by all branch databases of the client.
        public int? ClientUserCode { get; set; }
    }
}
