/*
 * Looks up one budget row by section and position through the inherited workflow context.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class BudgetRepo : Repository<Budget>
    {
        public BudgetRepo(WorkflowContext context) : base(context)
        {
        }

        public Budget GetBudgetBySectionAndPosition(string sectionCode, string positionCode)
        {
            // Both codes must match exactly; null when none match, and with several matches the
            // row returned is unordered.
            return _context.Budget.FirstOrDefault(p => p.SectionCode == sectionCode && p.PositionCode == positionCode);
        }
    }
}
