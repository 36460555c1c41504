/*
 * Gives GeneralRequestType the shared Repository operations over the passed context, and adds no
 * members of its own.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class GeneralRequestTypeRepo : Repository<GeneralRequestType>
    {
        public GeneralRequestTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
