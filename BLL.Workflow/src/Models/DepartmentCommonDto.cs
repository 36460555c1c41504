/*
 * A department's string code and name, with the code of its division.
 */
namespace Models.Workflow
{
    public class DepartmentCommonDto
    {
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public string DivisionCode { get; set; }
    }
}
