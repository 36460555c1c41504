/*
 * Gives FinancialPaymentType the shared Repository operations over the given context, adding
 * nothing of its own.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class FinancialPaymentTypeRepo : Repository<FinancialPaymentType>
    {
        public FinancialPaymentTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
