/*
 * An employee data type lookup entry: its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class EmployeeDataTypeDto
    {
        public int EmployeeDataTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
