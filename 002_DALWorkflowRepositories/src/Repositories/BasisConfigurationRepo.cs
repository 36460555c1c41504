using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.Salary;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class BasisConfigurationRepo : Repository<BasisConfiguration>
    {
        public BasisConfigurationRepo(WorkflowContext context) : base(context)
        {
        }

        // The salary bands, ordered by code (runs synchronously despite its name).
        public List<BasisConfiguration> GetAllAsync()
        {
            return _context.BasisConfiguration.OrderBy(p => p.BandCode).ToList();
        }
    }
}
