/*
 * Lists bonus types through the workflow context inherited from Repository.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class BonusTypeRepo : Repository<BonusType>
    {
        public BonusTypeRepo(WorkflowContext context) : base(context)
        {
        }

        public List<BonusType> GetBonusTypes()
        {
            // Rows are sorted by BonusTypeCode, so the order is stable; the list is empty when
            // there are none.
            return _context.BonusType.OrderBy(p => p.BonusTypeCode).ToList();
        }
    }
}
