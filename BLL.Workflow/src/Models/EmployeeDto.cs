using System;

namespace Models.Workflow
{
    public class EmployeeDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // The English name is the employee's Name.
        public string English_Name { get { return Name; } }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        public DateTime? HiringDate { get; set; }
        public byte LocationCode { get; set; }
        public int? LevelCode { get; set; }
        public string EMail { get; set; }
        // Mobile number that WhatsApp messages go to.
        public string Mobile { get; set; }
        // The employee's user, 0 when none.
        public int UserId { get; set; }
        // 1 when the user is active (may sign), 0 when not.
        public int Active { get; set; }
    }
}
