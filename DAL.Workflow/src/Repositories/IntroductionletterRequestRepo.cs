/*
 * Reads the two lookup lists that an introduction letter request offers, letter authorities and
 * letter types, each sorted by its code so the lists come back in a stable order.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class IntroductionletterRequestRepo
    {
        private readonly WorkflowContext _context;

        public IntroductionletterRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        // The authorities an introduction letter can be addressed to.
        public List<LetterAuthority> GetLetterAuthorities()
        {
            return _context.LetterAuthority.OrderBy(p => p.LetterAuthorityCode).ToList();
        }

        public List<LetterType> GetletterTypes()
        {
            // An empty table gives an empty list, not null.
            return _context.LetterType.OrderBy(p => p.LetterTypeCode).ToList();
        }
    }
}
