using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods;
using SST.ExtensionMethods.Paging;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// The final sign-off steps of overtime requests. A step's turn is 0 while it waits for its
    /// signer, 1 once signed and 2 while an earlier step is still open.
    /// </summary>
    public partial class OverTimeRequestFinalSignatureRepo : SignatureRepo<OverTimeRequestFinalSignature>
    {
        public const int DoneTurn = 1;
        public const int NotRequiredNowTurn = 2;
        // Signature status of an approval (WF_RequestStatus).
        public const byte ApprovedStatus = 1;

        public OverTimeRequestFinalSignatureRepo(WorkflowContext context) : base(context)
        {
        }

        /// <summary>
        /// The searching user's steps that reached the user (waiting or signed), with their
        /// requests, filtered by employee and request dates, sorted by the model's column.
        /// </summary>
        public IQueryable<OverTimeRequestFinalSignature> GetOverTimeRequestFinalSignaturesByUser(RequestSearchModel model)
        {
            var query = Search(_context.WF_OverTimeRequestFinalSignature.Where(p => p.Turn != NotRequiredNowTurn), model);

            var column = string.IsNullOrEmpty(model.SortColumn) ? nameof(OverTimeRequestFinalSignature.OverTimeRequestFinalSignatureId) : model.SortColumn;
            return model.SortDirection == SortDirection.Descending
                ? query.OrderByDescending(p => EF.Property<object>(p, column))
                : query.OrderBy(p => EF.Property<object>(p, column));
        }

        /// <summary>
        /// The step, or null. The row is tracked.
        /// </summary>
        public OverTimeRequestFinalSignature GetFinalSignatureById(long overTimeRequestFinalSignatureId)
        {
            return _context.WF_OverTimeRequestFinalSignature.FirstOrDefault(p => p.OverTimeRequestFinalSignatureId == overTimeRequestFinalSignatureId);
        }

        /// <summary>
        /// The request's steps in order, with their users and the users' employees.
        /// </summary>
        public List<OverTimeRequestFinalSignature> GetOverTimeRequestsFinalSignatures(long overTimeRequestId)
        {
            return _context.WF_OverTimeRequestFinalSignature.AsNoTracking()
                .Include(p => p.UserCodeNavigation).ThenInclude(p => p.EmployeeCodeNavigation)
                .Where(p => p.OverTimeRequestId == overTimeRequestId)
                .OrderBy(p => p.StepNumber)
                .ToList();
        }

        public bool CheckHaveAnySignatureDone(long overTimeRequestId)
        {
            return _context.WF_OverTimeRequestFinalSignature.Any(p => p.OverTimeRequestId == overTimeRequestId && p.Turn == DoneTurn);
        }

        /// <summary>
        /// The first signed step of the request (the one that fixed the minutes), 0 when none.
        /// </summary>
        public long GetSignatureCodeDone(long overTimeRequestId)
        {
            return _context.WF_OverTimeRequestFinalSignature
                .Where(p => p.OverTimeRequestId == overTimeRequestId && p.Turn == DoneTurn)
                .OrderBy(p => p.StepNumber)
                .Select(p => p.OverTimeRequestFinalSignatureId)
                .FirstOrDefault();
        }

        public int GetSignatureStepNumber(long overTimeRequestFinalSignatureId)
        {
            return _context.WF_OverTimeRequestFinalSignature
                .Where(p => p.OverTimeRequestFinalSignatureId == overTimeRequestFinalSignatureId)
                .Select(p => p.StepNumber)
                .FirstOrDefault();
        }

        /// <summary>
        /// Writes the step's decision and marks it signed. An approval gives the turn to the
        /// request's next step and returns that step's user (its id in nextSignatureCode); when
        /// no step is left, or the step is not an approval, the request's final approval takes
        /// the step's status and 0 is returned. Saved with the next commit.
        /// </summary>
        public int SaveOverTimeFinalSignatures(OverTimeRequestFinalSignature entity, out long nextSignatureCode)
        {
            nextSignatureCode = 0;
            var signature = _context.WF_OverTimeRequestFinalSignature.First(p => p.OverTimeRequestFinalSignatureId == entity.OverTimeRequestFinalSignatureId);
            signature.Approved = entity.Approved;
            signature.SignatureComment = entity.SignatureComment;
            signature.SignatureDate = entity.SignatureDate;
            signature.SignatureTime = entity.SignatureTime;
            signature.SignatureDateHijri = entity.SignatureDateHijri;
            signature.ActualMinutes = entity.ActualMinutes;
            signature.ActualMinutesMorning = entity.ActualMinutesMorning;
            signature.ActualMinutesEvening = entity.ActualMinutesEvening;
            signature.Turn = DoneTurn;

            if (entity.Approved == ApprovedStatus)
            {
                var next = _context.WF_OverTimeRequestFinalSignature
                    .Where(p => p.OverTimeRequestId == signature.OverTimeRequestId && p.StepNumber > signature.StepNumber && p.Turn == NotRequiredNowTurn)
                    .OrderBy(p => p.StepNumber)
                    .FirstOrDefault();
                if (next != null)
                {
                    next.Turn = PendingTurn;
                    nextSignatureCode = next.OverTimeRequestFinalSignatureId;
                    return next.UserId;
                }
            }

            var request = _context.WF_OverTimeRequest.First(p => p.OverTimeRequestId == signature.OverTimeRequestId);
            request.FinalApproval = entity.Approved;
            return 0;
        }

        /// <summary>
        /// Writes the cost center and the effect to the request; with expandFromTimeAttandance
        /// also the window, type, minutes, hours, cost and department approval computed from the
        /// attendance. Saved with the next commit.
        /// </summary>
        public void UpdateCostCenterInRequest(OverTimeRequest entity, bool expandFromTimeAttandance)
        {
            var request = _context.WF_OverTimeRequest.First(p => p.OverTimeRequestId == entity.OverTimeRequestId);
            request.CostCenter = entity.CostCenter;
            request.OvertimeEffectCode = entity.OvertimeEffectCode;
            if (expandFromTimeAttandance)
            {
                request.TimeFrom = entity.TimeFrom;
                request.TimeTo = entity.TimeTo;
                request.OvertimeTypeCode = entity.OvertimeTypeCode;
                request.UpdatedFromFinal = entity.UpdatedFromFinal;
                request.MinutesCount = entity.MinutesCount;
                request.MinutesCountAfterFactor = entity.MinutesCountAfterFactor;
                request.HoursCount = entity.HoursCount;
                request.HoursCountAfterFactor = entity.HoursCountAfterFactor;
                request.Cost = entity.Cost;
                request.DepartmentApproval = entity.DepartmentApproval;
            }
        }

        /// <summary>
        /// The requests whose final step waits for the searching user, filtered by employee and
        /// request dates, with the employee's name in the language.
        /// </summary>
        public List<OverTimeRequestCalculateEmpOvertime> CalculateEmployeesOvertimeFinal(RequestSearchModel model, int language)
        {
            bool arabic = language == Languages.Arabic;
            return Search(_context.WF_OverTimeRequestFinalSignature.AsNoTracking().Where(p => p.Turn == PendingTurn), model)
                .OrderBy(p => p.OverTimeRequestCodeNavigation.RequestDate).ThenBy(p => p.OverTimeRequestId)
                .Select(p => new OverTimeRequestCalculateEmpOvertime
                {
                    OverTimeRequestId = p.OverTimeRequestId,
                    OverTimeRequestFinalSignatureId = p.OverTimeRequestFinalSignatureId,
                    EmployeeId = p.OverTimeRequestCodeNavigation.EmployeeId,
                    EmployeeName = arabic ? p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.Name,
                    RequestDate = p.OverTimeRequestCodeNavigation.RequestDate,
                    OvertimeTypeCode = p.OverTimeRequestCodeNavigation.OvertimeTypeCode,
                    DependOn = p.OverTimeRequestCodeNavigation.DependOn,
                    MinutesCount = p.OverTimeRequestCodeNavigation.MinutesCount
                })
                .ToList();
        }

        // The steps of the searching user whose requests match the search's employee and dates.
        private static IQueryable<OverTimeRequestFinalSignature> Search(IQueryable<OverTimeRequestFinalSignature> steps, RequestSearchModel model)
        {
            return steps
                .WhereIf(model.SrchUserId != null, p => p.UserId == model.SrchUserId)
                .WhereIf(model.SrchEmployeeId != null, p => p.OverTimeRequestCodeNavigation.EmployeeId == model.SrchEmployeeId)
                .WhereIf(model.SrchFromDate != null, p => p.OverTimeRequestCodeNavigation.RequestDate >= model.SrchFromDate.Value.Date)
                .WhereIf(model.SrchToDate != null, p => p.OverTimeRequestCodeNavigation.RequestDate < model.SrchToDate.Value.Date.AddDays(1));
        }
    }
}
