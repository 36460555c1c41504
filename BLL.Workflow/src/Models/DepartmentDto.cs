/*
 * A department with English and Arabic names, the code of its division and a ManagerCode that may
 * be null.
 */
namespace Models.Workflow
{
    public class DepartmentDto
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string DivisionCode { get; set; }
        public int? ManagerCode { get; set; }
    }
}
