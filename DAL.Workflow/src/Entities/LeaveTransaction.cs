using System;

namespace DAL.Workflow.Entities
{
    // A leave the HR system has recorded for an employee (table LeaveTransaction).
    public class LeaveTransaction
    {
        public int LeaveTransactionCode { get; set; }
        public int EmployeeCode { get; set; }
        public int VacationCode { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public double DaysCount { get; set; }
    }
}
