using System;

namespace DAL.Workflow.Entities
{
    // An employee's delegation of signing to another user for a period (table EmployeeDelegation).
    public class EmployeeDelegation
    {
        public int EmployeeDelegationCode { get; set; }
        // The employee who delegates.
        public int EmployeeCode { get; set; }
        // The user who signs instead.
        public int DelegateUserId { get; set; }
        // First and last day of the delegation.
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        // Null: requests of every type.
        public int? RequestTypeCode { get; set; }
    }
}
