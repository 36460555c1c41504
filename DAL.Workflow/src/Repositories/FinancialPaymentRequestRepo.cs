/*
 * Reads the lookup data behind financial payment requests from the WorkflowContext it is given:
 * cost centers in use, an employee's foundation, and the payment types offered to each of two
 * request kinds. Each method runs one query and turns it into a list or a single entity, so every
 * call reads the database again.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class FinancialPaymentRequestRepo
    {
        // FinancialPaymentType.RelatedRequest of the types each request offers.
        private const byte FinancialPaymentRequest = 1;
        private const byte FinancialPaymentHrRequest = 2;

        private readonly WorkflowContext _context;

        public FinancialPaymentRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The cost centers that employees are assigned to.
        /// </summary>
        public List<CostCenter> GetCostCenterEmployee()
        {
            // A cost center is listed if at least one employee's CostCenter equals its
            // CostCenter1. It appears once even with many employees, because the filter is an
            // existence check and not a join.
            return _context.Set<CostCenter>().Where(c => _context.Employees.Any(e => e.CostCenter == c.CostCenter1))
                .OrderBy(p => p.CostCenter1).ToList();
        }

        /// <summary>
        /// The foundation (establishment) the employee belongs to, or null.
        /// </summary>
        public Foundation GetEmployeeFoundation(int employeeCode)
        {
            // The employee's FoundationCode is nullable, so the key is cast to match. An employee
            // without a foundation, or an unknown employee code, yields null.
            return (from employee in _context.Employees
                    join foundation in _context.Foundation on employee.FoundationCode equals (int?)foundation.FoundationCode
                    where employee.EmployeeCode == employeeCode
                    select foundation).FirstOrDefault();
        }

        public List<FinancialPaymentType> GetFinancialPaymentTypeRelated()
        {
            // Only types whose RelatedRequest is 1 are returned here, and the HR list takes those
            // with 2. A type with any other value appears in neither list.
            return _context.Set<FinancialPaymentType>().Where(p => p.RelatedRequest == FinancialPaymentRequest)
                .OrderBy(p => p.FinancialPaymentTypeCode).ToList();
        }

        public List<FinancialPaymentType> GetFinancialPaymentTypeRelatedForHr()
        {
            return _context.Set<FinancialPaymentType>().Where(p => p.RelatedRequest == FinancialPaymentHrRequest)
                .OrderBy(p => p.FinancialPaymentTypeCode).ToList();
        }
    }
}
