/*
 * Carries a section's code and name with its department's code.
 */
namespace Models.Workflow
{
    public class SectionCommonDto
    {
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public string DepartmentCode { get; set; }
    }
}
