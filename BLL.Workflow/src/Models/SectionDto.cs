/*
 * Carries a section's code with its name and Arabic name.
 */
namespace Models.Workflow
{
    public class SectionDto
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
