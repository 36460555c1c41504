/*
 * Carries a user type's code and names with its HaveEmployee flag.
 */
namespace Models.Workflow
{
    public class UserTypeDto
    {
        public int UserTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool HaveEmployee { get; set; }
    }
}
