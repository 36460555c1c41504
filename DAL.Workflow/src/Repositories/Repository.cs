/*
 * Gives every derived repository reads over the context's set of T: a full list, a key lookup, or
 * a query that has not run yet.
 */
using DAL.Workflow.ApplicationContext;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// The reads that every lookup-table repository shares.
    /// </summary>
    public class Repository<T> where T : class
    {
        protected readonly WorkflowContext _context;

        public Repository(WorkflowContext context)
        {
            _context = context;
        }

        public List<T> GetAll()
        {
            return _context.Set<T>().ToList();
        }

        public virtual T GetById(object id)
        {
            // Find answers from rows the context already tracks before it queries the database,
            // and returns null when no row has the key.
            return _context.Set<T>().Find(id);
        }

        public IQueryable<T> GetAllQueryable()
        {
            return _context.Set<T>();
        }
    }
}
