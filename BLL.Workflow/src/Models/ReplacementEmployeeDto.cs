/*
 * An employee code with a ReplacementSectionCode and English and Arabic names.
 */
namespace Models.Workflow
{
    public class ReplacementEmployeeDto
    {
        public int EmployeeCode { get; set; }
        public string ReplacementSectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
