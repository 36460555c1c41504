using System;

namespace DAL.Workflow.Entities
{
    // A penalty given to an employee.
    public class EmployeePenalty
    {
        public int EmployeePenaltyCode { get; set; }
        public int? EmployeeCode { get; set; }
        public int? PenaltyCode { get; set; }
        public DateTime? Date { get; set; }
    }
}
