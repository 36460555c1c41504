/*
 * Stores and reads vacation request signatures, the sign-off rows for each step of a request part,
 * on top of SignatureRepo. Reads filter by request part and order by StepNumber. AddRange and
 * RemoveRange only stage changes on the context, which take effect when that context saves.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class CombinedVacationsRequestSignatureRepo : SignatureRepo<VacationRequestSignature>
    {
        public CombinedVacationsRequestSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The id of the request's signature whose turn it is now (the first signer), 0 when none.
        /// </summary>
        public long GetSignatureIdForNotificationFirstSign(long vacationRequestId)
        {
            // Among the part's signatures whose Turn equals PendingTurn, the lowest StepNumber
            // wins; FirstOrDefault on the projected id gives 0 when none match.
            return _context.WF_VacationRequestSignature
                .Where(p => p.VacationRequestId == vacationRequestId && p.Turn == PendingTurn)
                .OrderBy(p => p.StepNumber)
                .Select(p => p.VacationRequestSignatureId)
                .FirstOrDefault();
        }

        /// <summary>
        /// The signatures of the given request parts, by step.
        /// </summary>
        public List<VacationRequestSignature> GetByRequestIds(List<long> vacationRequestIds)
        {
            // Contains becomes an IN list in SQL, so an empty id list yields no rows.
            return _context.WF_VacationRequestSignature
                .Where(p => vacationRequestIds.Contains(p.VacationRequestId))
                .OrderBy(p => p.VacationRequestId).ThenBy(p => p.StepNumber)
                .ToList();
        }

        /// <summary>
        /// The rows are only staged until the context saves.
        /// </summary>
        public void AddRange(List<VacationRequestSignature> signatures)
        {
            _context.WF_VacationRequestSignature.AddRange(signatures);
        }

        public void RemoveRange(List<VacationRequestSignature> signatures)
        {
            _context.WF_VacationRequestSignature.RemoveRange(signatures);
        }
    }
}
