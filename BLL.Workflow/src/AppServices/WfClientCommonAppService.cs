/*
 * Sends workflow notifications for a request step as Firebase push messages, emails and WhatsApp
 * messages. SendFirebaseNotificationSig chooses the recipient user ids and hands them to
 * SendFirebase. SendFirebase adds after-track users, keeps those holding a mobile token and builds
 * one localized message per user. SendMail walks the step's recipients: after-track user types, a
 * fixed after-track address, the assignee, the requester and a sent-back user. Each gets the
 * matching template, with base-class helpers doing recipient lookup and mailing-list preparation.
 * GetSignatureLink builds an HTML anchor back to the ERP signing page.
 */
using DAL.Workflow;
using System;
using System.Collections.Generic;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using AutoMapper;
using Newtonsoft.Json;
using SST.Firebase;
using SST.Firebase.Models;
using System.Linq;
using System.Threading.Tasks;
using EmailTemplateDto = Models.Workflow.EmailTemplateDto;
using DAL.Workflow.Entities;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public class WfClientCommonAppService : WFCommonRequestFunctions
    {
        #region Global obj 
        private readonly IMapper _mapper;
        /// <summary>
        /// The same unit of work is also handed to the base class, and it supplies every repository
        /// used here.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        #endregion

        #region Ctor
        public WfClientCommonAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        #endregion

        /// <summary>
        /// Rebuilds UserIdz from scratch, so any ids the caller put there are discarded. With a
        /// next user, the push goes to that user alone and the request status is marked LogedIn.
        /// Otherwise it goes to the sender and, when an employee code is given, to that employee's
        /// user. The calling thread blocks until SendFirebase completes.
        /// </summary>
        public void SendFirebaseNotificationSig(Models.Workflow.FirebaseNotificationCommenDto firebaseNotification, int branchId)
        {
            firebaseNotification.UserIdz = new List<int>();
            if (firebaseNotification.NextUserId > 0)
            {
                firebaseNotification.FirebaseRequestDataDto.RequestStatus = (byte)RequestStatus.LogedIn;
                firebaseNotification.UserIdz.Add(firebaseNotification.NextUserId);
                this.SendFirebase(firebaseNotification, branchId).GetAwaiter().GetResult();
            }
            else
            {
                //======= Fill User Ids
                // 1. Sender Id 
                firebaseNotification.UserIdz.Add(firebaseNotification.AddBy);
                // 2. User of the employee code
                if (firebaseNotification.EmployeeCode != null)
                {
                    // Resolved against the branch's connection string; a null result means the
                    // employee has no user, so nobody is added.
                    var employeeUserId = _unitOfWork.SecurityUserRepo.GetUserIdByEmployeeCode(firebaseNotification.EmployeeCode.GetValueOrDefault(), ApplicationContext.ConnectionManager.GetConnectionStringByBranch(branchId));
                    // Leaves out the employee's user when it is the sender, so the sender is not
                    // listed twice.
                    if (employeeUserId != null && employeeUserId != firebaseNotification.AddBy)
                        firebaseNotification.UserIdz.Add(employeeUserId.GetValueOrDefault());
                }
                //=======
                this.SendFirebase(firebaseNotification, branchId).GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Expects UserIdz to be non-null. That same list object is extended below, so the caller's
        /// DTO also ends up holding the after-track ids. Returns without sending when no candidate
        /// has a mobile token.
        /// </summary>
        public async Task SendFirebase(Models.Workflow.FirebaseNotificationCommenDto firebaseNotification, int branchId)
        {
            var userIdz = firebaseNotification.UserIdz;
            var afterTrackUserIds = new List<int>();
            if (firebaseNotification.UsersNotifAfterTrack != null && firebaseNotification.UsersNotifAfterTrack.Count > 0)
            {
                // Only after-track users not already in the main list are added and marked for the
                // after-track template. Example: UserIdz {3,5} and UsersNotifAfterTrack {5,8} give
                // afterTrackUserIds {8}. User 5 keeps the main template and user 8 gets the
                // after-track one.
                afterTrackUserIds = firebaseNotification.UsersNotifAfterTrack.Where(x => !userIdz.Contains(x)).ToList();
                userIdz.AddRange(afterTrackUserIds);
            }
            // Get users who have minimum one mobile token
            userIdz = _unitOfWork.SecurityUserRepo.GetUsersFromMobileToken(userIdz, branchId).Distinct().ToList();
            if (userIdz.Count == 0)
                return;
            List<FirebaseNotificationModel> modeles = new List<FirebaseNotificationModel>();
            foreach (var item in userIdz)
            {
                var fMod = new FirebaseNotificationModel();
                // Each user's FCM tokens and profile are fetched one at a time, so repository
                // calls grow with the recipient count.
                fMod.UserFcmTokenLst = _unitOfWork.SecurityUserRepo.GetUserFcmToken(item, branchId);
                var user = _unitOfWork.SecurityUserRepo.GetUserById(item, branchId);
                string baseBody, baseTitle;
                var isAfterTrackUser = afterTrackUserIds.Count > 0 && afterTrackUserIds.Contains(item);
                // The language match ignores case: "AR" or "ar" selects the Arabic body and title,
                // and any other value selects the default ones. A null MobileLang throws a
                // NullReferenceException at ToLower.
                if (user.MobileLang.ToLower() == "ar")
                {
                    baseBody = isAfterTrackUser ? firebaseNotification.MobileNotificationTemplateAfterTrack.Arabic_Body : firebaseNotification.MobileNotificationTemplate.Arabic_Body;
                    baseTitle = isAfterTrackUser ? firebaseNotification.MobileNotificationTemplateAfterTrack.Arabic_Title : firebaseNotification.MobileNotificationTemplate.Arabic_Title;
                }
                else
                {
                    baseBody = isAfterTrackUser ? firebaseNotification.MobileNotificationTemplateAfterTrack.Body : firebaseNotification.MobileNotificationTemplate.Body;
                    baseTitle = isAfterTrackUser ? firebaseNotification.MobileNotificationTemplateAfterTrack.Title : firebaseNotification.MobileNotificationTemplate.Title;
                }
                fMod.Status = (int)FNStatus.DataSentToFC; // Send to FCM 
                fMod.Message = baseBody;
                fMod.Title = baseTitle;
                modeles.Add(fMod);
            }
            // The request data is serialized once, and the same JSON string is attached to every
            // message, so all recipients receive identical extra data.
            string strMoreDataJson = JsonConvert.SerializeObject(firebaseNotification.FirebaseRequestDataDto);
            modeles.ForEach(p => p.MoreDataJson = strMoreDataJson);
            await FirebaseNotification.SendNotification(modeles);
        }
        /// <summary>
        /// Returns only the user ids reached by the after-track user-type mails; the assignee,
        /// requester and sent-back recipients are not added. When the request type has email
        /// notification off, nothing is sent and the list comes back empty. Sending runs in order:
        /// after-track recipients first, then the assignee, then the requester or the sent-back
        /// user.
        /// </summary>
        public List<int> SendMail(Models.Workflow.SignatureMailDto model, int branchId)
        {
            EmailTemplateDto emailTemplate = model.emailTemplate;
            EmailTemplateDto emailTemplateAfterTrack = model.emailTemplateAfterTrack;
            EmailTemplateDto sendingEmailTemplate = model.sendingEmailTemplate;
            var nextUserTrackCode = model.NextUserTrackCode;
            string alternateReceiveEmail = string.Empty;
            string alternateMobileNumber = string.Empty;
            // In general-password mode, the alternate email and WhatsApp number are loaded and
            // passed to every UpdateMailingList and UpdateMailingListMobile call below. Otherwise
            // those calls receive empty strings.
            if (SendMailData.IsGeneralPassword)
            {
                alternateReceiveEmail = Convert.ToString(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AlternateReceiveEmail));
                alternateMobileNumber = Convert.ToString(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WhatsAppAlternateMobileNumber));
            }
            var connection = ApplicationContext.ConnectionManager.GetConnectionStringByBranch(branchId);
            // Read straight from the branch database. A missing row yields null, which
            // Convert.ToInt32 turns into 0, while a non-numeric value throws FormatException.
            var SendWhatsAppMessageSetting = Convert.ToInt32(SST.Dapper.DapperDataLayer.Query<string>(connection, "select ConfigValue from ConfigParameter where ConfigKey='SendWhatsAppMessageSetting'").FirstOrDefault());
            var requestType = _unitOfWork.RequestTypeRepo.GetById(model.RequestTypeId, branchId);
            List<int> lstUserSendMail = new List<int>();
            if (requestType.SendEmailNotification)
            {
                //Send Mail after Track
                if (model.DepartmentApproval != (int)WfApprovalStatus.Pending)
                {
                    //Check if user (recipientUser not workflow user) existed
                    var track = _unitOfWork.TrackRepo.GetById(model.TrackCode, branchId);
                    // After-track mails run only when the department decision is no longer pending
                    // and the track lists at least one user type.
                    if (!string.IsNullOrEmpty(track.SendEmailAfterTrackToUserTypes))
                    {
                        // Parses a comma-separated list such as "2,5" into [2, 5]. An empty entry,
                        // as in "2,,5", makes int.Parse throw.
                        var listOfTypes = track.SendEmailAfterTrackToUserTypes.Split(',').Select(int.Parse).ToList();
                        foreach (var userType in listOfTypes)
                        {
                            var recipientEmpId = _unitOfWork.EmployeeRepo.GetEmployeeTypeForClient(model.EmployeeId ?? 0, userType, null, connection);
                            var mailEmp = GetEmployeeByUserType(recipientEmpId, userType, null, connection);
                            // A missing recipient aborts the whole method unless the track allows
                            // skipping. Mails already sent for earlier user types in this loop
                            // stay sent.
                            if (mailEmp == null && !track.SkippSendEmailAfterTrack)
                            {
                                throw new SST.Exceptions.CustomException(Models.Workflow.Resource.WorkflowCommonRes.MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist);
                            }

                            if (mailEmp != null)
                            {
                                lstUserSendMail.Add(mailEmp.UserId);
                                var lstmailEmp = new List<Models.Workflow.EmployeeDto> { mailEmp };
                                UpdateMailingList(lstmailEmp, alternateReceiveEmail);
                                ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, null, null, emailTemplateAfterTrack.Subject, emailTemplateAfterTrack.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);
                                if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplateAfterTrack.MessageTemplate))
                                {
                                    UpdateMailingListMobile(lstmailEmp, alternateMobileNumber);
                                    ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, emailTemplateAfterTrack.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting);
                                }
                            }
                        }
                        // One workflow notification covers all after-track recipients, stamped
                        // with the server's local time.
                        if (lstUserSendMail.Count > 0)
                            this.SendWorkFlowNotificationToUser(DateTime.Now, (int)model.RequestId, emailTemplateAfterTrack, lstUserSendMail, model.UserId, branchId);
                    }
                    // The fixed after-track address is mailed only on approval, through a DTO that
                    // carries nothing but the email.
                    if (!string.IsNullOrEmpty(track.SendEmailAfterTrack) && model.DepartmentApproval == (int)WfApprovalStatus.Approved)
                    {
                        var mailEmp = new Models.Workflow.EmployeeDto { EMail = track.SendEmailAfterTrack };
                        var lstmailEmp = new List<Models.Workflow.EmployeeDto> { mailEmp };
                        UpdateMailingList(lstmailEmp, alternateReceiveEmail);
                        ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, null, null, emailTemplateAfterTrack.Subject, emailTemplateAfterTrack.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);
                        if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplateAfterTrack.MessageTemplate))
                        {
                            UpdateMailingListMobile(lstmailEmp, alternateMobileNumber);
                            ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, emailTemplateAfterTrack.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting, branchId);
                        }
                    }
                }
                //Main Mail will send to assigner to continue (runing workflow);
                int? recieverAuthoreUserId = null;
                // Assignee handling is skipped when no employee id is given. That leaves
                // recieverAuthoreUserId null, so the requester checks below pass.
                if (model.EmployeeId != null && model.EmployeeId != 0)
                {
                    var AssignTo = MapFromEmployee(_unitOfWork.EmployeeRepo.GetEmployeeTargetByEmployee(model.EmployeeId, connection));
                    var lstAssignTo = new List<Models.Workflow.EmployeeDto> { AssignTo };
                    UpdateMailingList(lstAssignTo, alternateReceiveEmail);
                    ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstAssignTo, null, null, emailTemplate.Subject, emailTemplate.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);

                    //Send Mobile Notif   
                    recieverAuthoreUserId = _unitOfWork.SecurityUserRepo.GetUserIdByEmployeeCode(model.EmployeeId ?? 0, connection);
                    // The in-app notification to the assignee goes out only for an approved or
                    // rejected result while IsHaveFinal is false. A missing user id falls back to
                    // 0. Its time comes from GetClientDateTime over UTC, unlike the DateTime.Now
                    // stamp used for after-track users.
                    if (model.Approved == (int)ApproveResultEnum.Approved || model.Approved == (int)ApproveResultEnum.Rejected)
                    {
                        if (!model.IsHaveFinal)
                        {
                            var lstUserIdzAssignTo = new List<int>();
                            lstUserIdzAssignTo.Add(recieverAuthoreUserId ?? 0);
                            var dt = this.GetClientDateTime(DateTime.UtcNow);
                            this.SendWorkFlowNotificationToUser(dt, (int)model.RequestId, emailTemplate, lstUserIdzAssignTo, model.UserId, branchId);
                        }
                    }
                    if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplate.MessageTemplate))
                    {
                        UpdateMailingListMobile(lstAssignTo, alternateMobileNumber);
                        ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstAssignTo, emailTemplate.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting, branchId);
                    }
                }
                //Send to Requester (REQUEST CREATOR)
                if (model.Approved == (int)ApproveResultEnum.Rejected)
                {
                    // Skips the requester when the requester is also the assignee user mailed
                    // above, which avoids a duplicate mail. With no assignee, a rejected request's
                    // creator is mailed.
                    if (recieverAuthoreUserId == null || model.RequestCreatedBy != recieverAuthoreUserId)
                    {
                        var requestCreatorId = _unitOfWork.EmployeeRepo.GetEmployeeTypeForClient(0, (int)RequestPositionPriority.Requester, model.RequestCreatedBy, connection);
                        var requestCreatorEmail = GetEmployeeByUserType(requestCreatorId, (int)RequestPositionPriority.Requester, model.RequestCreatedBy, connection);
                        var lstRequestCreatorEmail = new List<Models.Workflow.EmployeeDto> { requestCreatorEmail };
                        UpdateMailingList(lstRequestCreatorEmail, alternateReceiveEmail);
                        ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstRequestCreatorEmail, null, null, emailTemplate.Subject, emailTemplate.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);
                        if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplate.MessageTemplate))
                        {
                            UpdateMailingListMobile(lstRequestCreatorEmail, alternateMobileNumber);
                            ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstRequestCreatorEmail, emailTemplate.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting, branchId);
                        }
                    }
                }
                //Send Mail after Send back Request
                if (nextUserTrackCode != 0)
                {
                    // A non-zero NextUserTrackCode means the request was sent back. That user is
                    // resolved as a requester and mailed with sendingEmailTemplate, while the
                    // WhatsApp text still comes from emailTemplate.
                    var recipientEmpId = _unitOfWork.EmployeeRepo.GetEmployeeTypeForClient(0, (int)RequestPositionPriority.Requester, nextUserTrackCode, connection);
                    var mailEmp = GetEmployeeByUserType(recipientEmpId, (int)RequestPositionPriority.Requester, nextUserTrackCode, connection);
                    var lstmailEmp = new List<Models.Workflow.EmployeeDto> { mailEmp };
                    UpdateMailingList(lstmailEmp, alternateReceiveEmail);
                    ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, null, null, sendingEmailTemplate.Subject, sendingEmailTemplate.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);
                    if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplate.MessageTemplate))
                    {
                        UpdateMailingListMobile(lstmailEmp, alternateMobileNumber);
                        ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstmailEmp, emailTemplate.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting, branchId);
                    }
                }
                else
                {
                    //Send Mail After Request Finished (2 mail that requester and Administration);
                    //Send to Requester (REQUEST CREATOR)
                    if (model.Approved == (int)ApproveResultEnum.Approved)
                    {
                        // Same duplicate guard as the rejection branch; this requester mail goes
                        // out only when nothing was sent back and the result is approved.
                        if (recieverAuthoreUserId == null || model.RequestCreatedBy != recieverAuthoreUserId)
                        {
                            var requestCreatorId = _unitOfWork.EmployeeRepo.GetEmployeeTypeForClient(0, (int)RequestPositionPriority.Requester, model.RequestCreatedBy, connection);
                            var requestCreatorEmail = GetEmployeeByUserType(requestCreatorId, (int)RequestPositionPriority.Requester, model.RequestCreatedBy, connection);

                            var lstCreatorEmp = new List<Models.Workflow.EmployeeDto> { requestCreatorEmail };
                            UpdateMailingList(lstCreatorEmp, alternateReceiveEmail);
                            ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, lstCreatorEmp, null, null, emailTemplate.Subject, emailTemplate.Body, model.RequestId, model.UserId, SendMailData.IsSendMail, branchId);
                            if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(emailTemplate.MessageTemplate))
                            {
                                UpdateMailingListMobile(lstCreatorEmp, alternateMobileNumber);
                                ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, lstCreatorEmp, emailTemplate.MessageTemplate, model.RequestId, model.UserId, SendMailData.IsSendMail, SendWhatsAppMessageSetting, branchId);
                            }
                        }
                    }
                }
            }
            return lstUserSendMail;
        }
        /// <summary>
        /// The link text is read before the base URL is checked, and an empty string is returned
        /// when ErpPublishURL is unset.
        /// </summary>
        public string GetSignatureLink(WfRequestType requestType, double requestId, int branchId)
        {
            var linkText = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.RedirectLinkText);
            if (ApplicationContext.AppConfiguration.ErpPublishURL == null)
                return string.Empty;
            // Appends a slash only when it is missing, so a base with or without one yields a
            // single separator before the area segment.
            string finalURL = ApplicationContext.AppConfiguration.ErpPublishURL.EndsWith('/') ? ApplicationContext.AppConfiguration.ErpPublishURL : ApplicationContext.AppConfiguration.ErpPublishURL + "/";
            // The branch id is encrypted before going into the query string, while requestId is
            // formatted as plain text. The anchor text is the configured link text.
            return string.Format("<a href='{0}{1}/{2}/{3}?requestId={4}&branchId={5}'>{6}</a>", finalURL, requestType.NotifSignCountArea, requestType.NotifSignCountController, requestType.NotifSignCountAction, requestId, SST.Encryption.EncryptionManager.EncryptUrl(branchId.ToString()), linkText);
        }
    }
}
