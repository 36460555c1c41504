using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class OverTimeTypeRepo : Repository<OverTimeType>
    {
        public OverTimeTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
