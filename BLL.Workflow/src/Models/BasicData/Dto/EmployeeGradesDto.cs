/*
 * An employee grade lookup entry: its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class EmployeeGradesDto
    {
        public int EmployeeGradeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
