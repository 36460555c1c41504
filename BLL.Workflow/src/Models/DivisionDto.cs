/*
 * A division's string code with its English and Arabic names.
 */
namespace Models.Workflow
{
    public class DivisionDto
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
