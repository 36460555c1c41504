using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.Notifications;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    // Notifications of signature steps: mail, WhatsApp and push, for the current branch or another one.
    public partial class WFCommonRequestFunctions
    {
        // Mail switches of the caller's session; until the caller sets them, nothing is sent.
        public SendMailData SendMailData { get; set; } = new SendMailData();

        /// <summary>
        /// Sends the mails of a signature step in the current branch (WfClientCommonAppService.SendMail)
        /// and returns the users reached through the track's after-track user types.
        /// </summary>
        public List<int> SendSignaturedMail(SignatureMailDto model)
        {
            return ClientCommonAppService().SendMail(model, ConnectionManager.BranchId);
        }

        /// <summary>
        /// Sends the push notification of a signature step in the current branch
        /// (WfClientCommonAppService.SendFirebaseNotificationSig).
        /// </summary>
        public void SendFirebaseNotificationSig(FirebaseNotificationCommenDto firebaseNotification)
        {
            ClientCommonAppService().SendFirebaseNotificationSig(firebaseNotification, ConnectionManager.BranchId);
        }

        /// <summary>
        /// The link to the request's signing page in the current branch
        /// (WfClientCommonAppService.GetSignatureLink). The callers only ask for signatuteType 0, the
        /// request type's own signing page.
        /// </summary>
        public string GetSignatureLink(WfRequestTypeDto requestType, double requestId, int signatuteType = 0)
        {
            var requestTypeEntity = _unitOfWork.RequestTypeRepo.GetById(requestType.RequestTypeId.GetValueOrDefault(), ConnectionManager.BranchId);
            return ClientCommonAppService().GetSignatureLink(requestTypeEntity, requestId, ConnectionManager.BranchId);
        }

        /// <summary>
        /// GetEmployeeByUserType in the database of the connection (another branch's).
        /// </summary>
        public EmployeeDto GetEmployeeByUserType(int? employeeCode, int userTypeId, int? userId, string connection)
        {
            if (string.IsNullOrEmpty(connection) || connection == ConnectionManager.BranchConnectionString)
                return GetEmployeeByUserType(employeeCode, userTypeId, userId);

            using (var context = new WorkflowContext())
            {
                context.Database.SetConnectionString(connection);
                return new WFCommonRequestFunctions(new UnitOfWork(context), _mapper).GetEmployeeByUserType(employeeCode, userTypeId, userId);
            }
        }

        public EmployeeDto MapFromEmployee(Employee employee)
        {
            return _mapper.Map<EmployeeDto>(employee);
        }

        /// <summary>
        /// Sends the mails to alternateReceiveEmail instead of the employees' own addresses, when one
        /// is given.
        /// </summary>
        public void UpdateMailingList(List<EmployeeDto> mailingList, string alternateReceiveEmail)
        {
            if (string.IsNullOrEmpty(alternateReceiveEmail))
                return;
            mailingList.Where(p => p != null).ToList().ForEach(p => p.EMail = alternateReceiveEmail);
        }

        /// <summary>
        /// Sends the WhatsApp messages to alternateMobileNumber instead of the employees' own
        /// numbers, when one is given.
        /// </summary>
        public void UpdateMailingListMobile(List<EmployeeDto> mailingList, string alternateMobileNumber)
        {
            if (string.IsNullOrEmpty(alternateMobileNumber))
                return;
            mailingList.Where(p => p != null).ToList().ForEach(p => p.Mobile = alternateMobileNumber);
        }

        /// <summary>
        /// Gives each user (once; 0 for no user is skipped) the mail's subject and body as a workflow
        /// notification of the request, in the branch's database.
        /// </summary>
        public void SendWorkFlowNotificationToUser(DateTime notificationDate, int requestId, EmailTemplateDto emailTemplate, List<int> userIdz, int addBy, int branchId)
        {
            var notifications = userIdz.Where(p => p > 0).Distinct().Select(p => new WorkFlowUserNotification
            {
                SecurityUserCode = p,
                RequestId = requestId,
                Subject = emailTemplate.Subject,
                Body = emailTemplate.Body,
                NotificationDate = notificationDate,
                AddBy = addBy
            }).ToList();
            if (notifications.Count > 0)
                _unitOfWork.SecurityUserRepo.AddUserNotifications(notifications, branchId);
        }

        /// <summary>
        /// The given UTC time as the client's clock shows it (AppConfiguration.ClientTimeZoneId; the
        /// server's zone when none is set), of unspecified kind like the datetime columns it is saved to.
        /// </summary>
        public DateTime GetClientDateTime(DateTime utcDateTime)
        {
            var timeZone = string.IsNullOrEmpty(AppConfiguration.ClientTimeZoneId) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(AppConfiguration.ClientTimeZoneId);
            return DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc), timeZone), DateTimeKind.Unspecified);
        }

        // WfClientCommonAppService does the sending; it shares this service's session switches.
        private WfClientCommonAppService ClientCommonAppService()
        {
            if (this is WfClientCommonAppService self)
                return self;
            return new WfClientCommonAppService(_unitOfWork, _mapper) { SendMailData = SendMailData, LogData = LogData };
        }
    }
}
