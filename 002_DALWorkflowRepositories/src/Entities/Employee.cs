namespace DAL.Workflow.Entities
{
    public class Employee
    {
        public int EmployeeCode { get; set; }
        public byte? LocationCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
    }
}
