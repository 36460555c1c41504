namespace Models.Workflow
{
    // A workflow user as a signature shows it.
    public class SecurityUserDto
    {
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? EmployeeCode { get; set; }
        public EmployeeDto EmployeeCodeNavigation { get; set; }
        // The user's picture (base64), empty when none.
        public string UserImage { get; set; }
    }
}
