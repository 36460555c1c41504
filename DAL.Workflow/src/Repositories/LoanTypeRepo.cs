/*
 * Extends the shared LoanType repository so that reading one loan type also loads its detail rows
 * and split rows into the tracked entity.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class LoanTypeRepo : Repository<LoanType>
    {
        public LoanTypeRepo(WorkflowContext context) : base(context)
        {
        }

        // The loan type with its details and split rows.
        public override LoanType GetById(object id)
        {
            var loanType = base.GetById(id);
            // The two collections are loaded only when the base lookup found a row. A missing id
            // returns null and runs no further queries.
            if (loanType != null)
            {
                _context.Entry(loanType).Collection(p => p.LoanTypeDetialsNavigation).Load();
                _context.Entry(loanType).Collection(p => p.LoanTypeSplitNavigation).Load();
            }
            return loanType;
        }
    }
}
