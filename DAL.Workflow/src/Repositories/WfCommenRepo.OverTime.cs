using DAL.Workflow.Entities;
using DAL.Workflow.Entities.Notifications;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Shift types, comment rules of request types and notification templates.
    public partial class WfCommenRepo
    {
        // The payroll month (or a later one) has been closed.
        public bool CheckPayrollMonthClosed(int year, int month)
        {
            return _context.ClosingMonths.Any(p => p.ClosingYear > year || (p.ClosingYear == year && p.ClosingMonth >= month));
        }

        public ShiftsTypes GetShiftsType(int shiftCode)
        {
            return _context.ShiftsTypes.FirstOrDefault(p => p.ShiftCode == shiftCode);
        }

        // A refusal of the request type must carry a comment.
        public bool CheckSignatureRefusedComentMandatory(int requestTypeId)
        {
            return _context.WF_RequestType.Any(p => p.RequestTypeId == requestTypeId && p.SignatureRefusedComentMandatory);
        }

        // An approval of the request type must carry a comment.
        public bool CheckSignatureApprovedComentMandatory(int requestTypeId)
        {
            return _context.WF_RequestType.Any(p => p.RequestTypeId == requestTypeId && p.SignatureApprovedComentMandatory);
        }

        /// <summary>
        /// The mail template of the kind for the employee level, else the kind's template for
        /// every level, else null.
        /// </summary>
        public EmailTemplate GetEmailTemplate(int mailTemplateCode, int levelCode)
        {
            return _context.EmailTemplate
                .Where(p => p.MailTemplateCode == mailTemplateCode && (p.LevelCode == levelCode || p.LevelCode == null))
                .OrderBy(p => p.LevelCode == null)
                .ThenBy(p => p.EmailTemplateCode)
                .FirstOrDefault();
        }

        public EmailTemplate GetEmailTemplateByCode(int emailTemplateCode)
        {
            return _context.EmailTemplate.FirstOrDefault(p => p.EmailTemplateCode == emailTemplateCode);
        }

        /// <summary>
        /// The push template of the kind for the request type, else the kind's template for
        /// every type, else null, in the branch's database (0: the current one).
        /// </summary>
        public MobileNotificationTemplate GetTemplateByNotificationTypeForRequest(int notificationTypeCode, int requestTypeId, int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.MobileNotificationTemplate
                .Where(p => p.NotificationTypeCode == notificationTypeCode && (p.RequestTypeId == requestTypeId || p.RequestTypeId == null))
                .OrderBy(p => p.RequestTypeId == null)
                .ThenBy(p => p.MobileNotificationTemplateCode)
                .FirstOrDefault());
        }
    }
}
