/*
 * Gives access to cost centers solely through the inherited Repository base, with no queries of
 * its own.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class CostCenterRepo : Repository<CostCenter>
    {
        public CostCenterRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
