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
        // Language of the user's mobile app ("ar" for Arabic).
        public string MobileLang { get; set; }
        // Login name and the user's own names (an employee's names may differ).
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public Employee EmployeeCodeNavigation { get; set; }
        // The user may sign in and sign requests.
        public bool Active { get; set; }
        // The user type (UserType table) the user holds, such as HR head.
        public int? UserTypeCode { get; set; }
    }
}
