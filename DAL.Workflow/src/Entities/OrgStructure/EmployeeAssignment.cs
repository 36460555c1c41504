using System;

namespace DAL.Workflow.Entities.OrgStructure
{
    // An assignment of an employee to a section under a sub-contract group, numbered per employee.
    public class EmployeeAssignment
    {
        public int EmployeeCode { get; set; }
        public int Serial { get; set; }
        public int SubContractGroupCode { get; set; }
        public string SectionCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime? ToDate { get; set; }
    }
}
