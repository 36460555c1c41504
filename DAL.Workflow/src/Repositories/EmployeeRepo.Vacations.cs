using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Employee reads of combined vacation requests.
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The employee's hiring date, null when unknown.
        /// </summary>
        public DateTime? GetEmployeeHiringDate(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.HiringDate).FirstOrDefault();
        }
    }
}
