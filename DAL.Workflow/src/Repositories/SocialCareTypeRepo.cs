/*
 * Reads SocialCareType rows through the list, key-lookup and query methods it inherits from
 * Repository.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;

namespace DAL.Workflow.Repositories
{
    public class SocialCareTypeRepo : Repository<SocialCareType>
    {
        public SocialCareTypeRepo(WorkflowContext context) : base(context)
        {
        }
    }
}
