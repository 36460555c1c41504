using DAL.Workflow.Models;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Employee reads of combined vacation requests.
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The employee's data in the current branch. Null for an unknown employee.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, int language)
        {
            return QueryEmployeeInfo(_context, employeeCode, language);
        }

        /// <summary>
        /// The employee's hiring date, null when unknown.
        /// </summary>
        public DateTime? GetEmployeeHiringDate(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.HiringDate).FirstOrDefault();
        }
    }
}
