/*
 * Reads employee data types from a WorkflowContext that is passed in, without the Repository base.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class ChangeEmployeeDataRequestRepo
    {
        private readonly WorkflowContext _context;

        public ChangeEmployeeDataRequestRepo(WorkflowContext context)
        {
            // The context is only held: nothing here disposes it.
            _context = context;
        }

        // The kinds of employee data a change request can change.
        public List<EmployeeDataType> GetEmployeeDataType()
        {
            // Rows are ordered by EmployeeDataTypeCode; the list is empty when the table has none.
            return _context.EmployeeDataType.OrderBy(p => p.EmployeeDataTypeCode).ToList();
        }
    }
}
