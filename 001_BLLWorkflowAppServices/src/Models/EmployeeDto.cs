using System;

namespace Models.Workflow
{
    public class EmployeeDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public byte LocationCode { get; set; }
        public int? LevelCode { get; set; }
    }
}
