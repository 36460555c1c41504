/*
 * Reads the salary band configuration through the workflow context that the Repository base
 * supplies as _context.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.Salary;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DAL.Workflow.Repositories
{
    public class BasisConfigurationRepo : Repository<BasisConfiguration>
    {
        public BasisConfigurationRepo(WorkflowContext context) : base(context)
        {
        }

        // The salary bands, ordered by code.
        public Task<List<BasisConfiguration>> GetAllAsync()
        {
            // The task completes with every band sorted by BandCode, or with an empty list when
            // there are none.
            return _context.BasisConfiguration.OrderBy(p => p.BandCode).ToListAsync();
        }
    }
}
