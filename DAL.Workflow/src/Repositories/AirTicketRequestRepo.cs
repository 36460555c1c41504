using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.FinancialRequests;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class AirTicketRequestRepo
    {
        private readonly WorkflowContext _context;

        public AirTicketRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The air ticket the employee used from the balance of the year and month, or null.
        /// </summary>
        public SaveAirTicket GetSaveAirTicketForEmployee(int employeeCode, int balanceYear, byte balanceMonth)
        {
            return _context.SaveAirTicket.FirstOrDefault(p => p.EmployeeCode == employeeCode && p.BalanceYear == balanceYear && p.BalanceMonth == balanceMonth);
        }
    }
}
