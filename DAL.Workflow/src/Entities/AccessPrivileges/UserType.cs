namespace DAL.Workflow.Entities.AccessPrivileges
{
    public class UserType
    {
        public int UserTypeCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        // The user type stands for an employee (a user of this type has an employee record).
        public bool HaveEmployee { get; set; }
    }
}
