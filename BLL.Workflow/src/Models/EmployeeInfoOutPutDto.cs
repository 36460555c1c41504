using System;

namespace Models.Workflow
{
    // An employee's data as request screens show it (names in the current language).
    public class EmployeeInfoOutPutDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string PositionName { get; set; }
        public string DepartmentName { get; set; }
        public string SectionName { get; set; }
        public DateTime? HiringDate { get; set; }
    }
}
