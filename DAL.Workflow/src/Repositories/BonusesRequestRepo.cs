using DAL.Workflow.ApplicationContext;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class BonusesRequestRepo
    {
        private readonly WorkflowContext _context;

        public BonusesRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        // The employee's cost center code; null when the employee has none or does not exist.
        public string GetEmployeeCostCenter(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.CostCenter).FirstOrDefault();
        }
    }
}
