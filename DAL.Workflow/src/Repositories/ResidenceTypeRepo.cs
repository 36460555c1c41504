/*
 * Reads ResidenceType rows through the list, key-lookup and query methods it inherits from
 * Repository.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class ResidenceTypeRepo : Repository<ResidenceType>
    {
        public ResidenceTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
