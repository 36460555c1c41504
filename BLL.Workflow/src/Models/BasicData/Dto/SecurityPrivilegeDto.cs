/*
 * A security privilege's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class SecurityPrivilegeDto
    {
        public int SecurityPrivilegeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
