using DAL.Workflow.Models;
using System;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Employee reads of combined vacation requests.
    public partial class EmployeeRepo
    {
        /// <summary>
        /// The employee's data in the current branch, with the English name in English_Name too.
        /// Null for an unknown employee.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, int language)
        {
            var info = QueryEmployeeInfo(_context, employeeCode, language);
            if (info != null)
                info.English_Name = info.Name;
            return info;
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
