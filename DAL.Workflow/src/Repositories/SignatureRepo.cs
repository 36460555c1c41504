using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// The reads shared by the signature tables of the request types.
    /// </summary>
    public class SignatureRepo<T> where T : class, IRequestSignature
    {
        // The turn of a signature that waits for its signer now.
        public const int PendingTurn = 0;

        protected readonly WorkflowContext _context;

        public SignatureRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The number of the user's signatures that wait for the user now.
        /// </summary>
        public int GetCountByUser(int userId)
        {
            return _context.Set<T>().Count(p => p.UserId == userId && p.Turn == PendingTurn);
        }
    }
}
