/*
 * Exposes FingerPrintType through the shared Repository base over the given context, with no extra
 * queries.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class FingerPrintTypeRepo : Repository<FingerPrintType>
    {
        public FingerPrintTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
