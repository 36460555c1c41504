/*
 * Saves a combined vacation request for one employee or a comma-separated list of employees, then
 * notifies the approvers. SaveVacationRequest reuses the incoming DTO for each employee, validates
 * it through CheckValidation and CheckCombinedVacationDetails, and keeps a mapped copy per
 * employee. It then writes every copy inside one ambient transaction: unit number or deletions,
 * each detail's add or edit, files, and replacement or signature rows. Audit logs are written only
 * after the scope completes. SendEmailAndFirebaseNotif runs last and pairs each saved copy with
 * its mailing model by employee code.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.IRepositories;
using Logging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using Newtonsoft.Json;
using RestSharp;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace BLL.Workflow.AppServices.AttendanceRequests
{

    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions, ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// Any exception raised here, including validation failures, reaches the caller as a new
        /// CustomException that carries only the original message.
        /// </summary>
        public async Task SaveVacationRequest(CombinedVacationRequestDto combinedVacationRequest)
        {
            // Set before any repository call, so every CommitTransaction below runs with this
            // service's LogData.
            _unitOfWork.LogData = LogData;
            try
            {

                // The closing check uses the earliest FromDate among the details. An empty detail
                // list makes Min throw, and that is rewrapped by the catch below.
                ValidateClosingRequest(Convert.ToInt32(WfRequestTypes.VacationRequest), combinedVacationRequest.CombinedVacationsRequestDetails.Min(p => p.FromDate), combinedVacationRequest.AddBy);

                List<int> lstEmpCode = new List<int>();
                if (!String.IsNullOrEmpty(combinedVacationRequest.EmployeeCodes))
                {
                    // For example, "12,15" gives [12, 15]. A blank or non-numeric entry makes
                    // int.Parse throw, and a repeated code is processed twice.
                    lstEmpCode = combinedVacationRequest.EmployeeCodes.Split(',').Select(int.Parse).ToList();
                }
                else
                {
                    lstEmpCode.Add(combinedVacationRequest.EmployeeId);
                }
                // UnitNumber 0 means a new request, and any other value means editing an existing
                // unit. The flag is fixed here for all employees.
                var isAdd = combinedVacationRequest.UnitNumber == 0;

                if (string.IsNullOrEmpty(combinedVacationRequest.AddDateHijri))
                {
                    combinedVacationRequest.AddDateHijri = DateUtilities.ConvertDateToHijri(combinedVacationRequest.AddDate);
                }

                // Computed once for the caller who added the request. CheckCombinedVacationDetails
                // skips the request-date window check for new details when this is true.
                combinedVacationRequest.ProvideWorkflowAtAnyTime = _unitOfWork.WfCommenRepo.CheckAuthorization(combinedVacationRequest.AddBy, Convert.ToInt32(WorkflowPrivilages.WorkflowAtAnyTime));
                List<CombinedVacationRequestDto> combindVacationLst = new List<CombinedVacationRequestDto>();
                // The same DTO is mutated for every employee. TrackCode is reset to 0 so that
                // CheckCombinedVacationDetails looks up this employee's own track instead of
                // keeping the previous one.
                foreach (var empCode in lstEmpCode)
                {
                    combinedVacationRequest.EmployeeId = empCode;
                    combinedVacationRequest.TrackCode = 0;
                    CheckValidation(combinedVacationRequest, isAdd);
                    CheckCombinedVacationDetails(combinedVacationRequest, isAdd);
                    // The mapped copy holds this employee's validated state. Later steps save the
                    // copy, while the original DTO is reused for the next employee.
                    var combindVacation = _mapper.Map<CombinedVacationRequestDto, CombinedVacationRequestDto>(combinedVacationRequest);
                    combindVacationLst.Add(combindVacation);
                }
                // Privilege is checked for the whole employee list at once, after per-employee
                // validation and before anything is written.
                if (!_unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(combinedVacationRequest.AddBy, lstEmpCode, ConnectionManager.CountryCode, (int)EmployeePrivilageRequestEnum.VacationRequest))
                {
                    throw new CustomException(WorkflowCommonRes.MsgCantAddRequestForThisEmployee);
                }
                bool configReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFReplacementApprove));
                List<AuditDataModel> logLst = new List<AuditDataModel>();
                List<EmployeeSendEmailModel> toMailingListEmployee = new List<EmployeeSendEmailModel>();

                #region Database update
                // ReadCommitted with the maximum timeout. Async flow is enabled so awaited calls
                // inside stay in the same ambient transaction. If an exception occurs before
                // Complete, disposal rolls everything back.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = TransactionManager.MaximumTimeout }, TransactionScopeAsyncFlowOption.Enabled))

                {
                    foreach (var vacation in combindVacationLst)
                    {


                        if (isAdd)
                        {

                            // A new unit number is taken for each employee copy, so every
                            // employee's request gets its own unit.
                            vacation.UnitNumber = _unitOfWork.CombinedVacationRequestRepo.GetMaxUnitNumber();
                        }
                        else
                        {
                            // Editing first removes details that are no longer in the request and
                            // collects their audit entries.
                            logLst.AddRange(DeleteVacationNotFound(vacation));
                        }

                        foreach (var combindVac in vacation.CombinedVacationsRequestDetails)
                        {

                            // Add and Edit receive only the vacation DTO, so this detail is
                            // prepared into it before either call.
                            PrepareVacationModelForSave(vacation, combindVac);
                            // Only an existing detail on an edit is updated. New details, and
                            // every detail when adding, go to Add.
                            if (combindVac.VacationRequestId != 0 && isAdd == false)
                            {
                                logLst.AddRange(Edit(vacation));
                            }

                            else
                            {
                                // The id is cleared so Add treats the row as new. Afterwards the
                                // id left on the DTO is copied back to the detail, or 0 if it is
                                // still null.
                                vacation.VacationRequestId = null;
                                logLst.AddRange(Add(vacation));
                                combindVac.VacationRequestId = vacation.VacationRequestId.GetValueOrDefault();
                            }
                        }
                        // Several details of the same vacation type can contribute the same name,
                        // so duplicates are removed before files and mails use these lists.
                        vacation.VacationTypeNameList = vacation.VacationTypeNameList.Distinct().ToList();
                        vacation.VacationTypeNameArList = vacation.VacationTypeNameArList.Distinct().ToList();

                        SaveRequestsFiles(vacation, isAdd);

                        // Attachments are stored against this copy's unit number under the
                        // vacation request type.
                        await SaveAttachmentListFiles(vacation.RequestsFiles, vacation.UnitNumber, Convert.ToInt32(WfRequestTypes.VacationRequest));


                        // When DisplayFromSig is set, no replacement or signature rows are saved
                        // and no mailing model is collected for this copy.
                        if (!vacation.DisplayFromSig)
                        {
                            List<EmployeeDto> toMailingList = new List<EmployeeDto>();
                            // With replacement approval enabled and a replacement employee named,
                            // the replacement path supplies the recipients. Otherwise the
                            // signature chain does.
                            if (configReplacementApprove)
                            {
                                if (vacation.ReplacementEmployeeCode != null)
                                {
                                    toMailingList = await SaveReplacementEmployee(vacation, isAdd);
                                }
                                else
                                {
                                    toMailingList = await SaveSignatures(vacation, isAdd);
                                }
                            }
                            else
                            {
                                toMailingList = await SaveSignatures(vacation, isAdd);
                            }

                            // One model per employee copy. SendEmailAndFirebaseNotif finds it
                            // again by EmployeeCode.
                            toMailingListEmployee.Add(PrepareSendEmailModel(vacation, toMailingList));
                        }
                        // Committed per employee but still inside the scope, so a failure on a
                        // later employee also undoes earlier employees.
                        logLst.AddRange(_unitOfWork.CommitTransaction());
                    }

                    scope.Complete();
                }

                // Runs after the scope is disposed, so audit entries are written only when every
                // employee was saved.
                _unitOfWork.LogSaveChangesData(logLst);
                #endregion

                // Copies are mapped from this DTO, so they share its DisplayFromSig value. When it
                // is set, the mailing list is empty and this step is skipped.
                if (!combinedVacationRequest.DisplayFromSig)
                {
                    await SendEmailAndFirebaseNotif(combindVacationLst, toMailingListEmployee);
                }

            }
            catch (Exception e)
            {
                throw new CustomException(e.Message);
            }

        }

        /// <summary>
        /// Reads the request type once. Its SendEmailNotification and IsMobile flags independently
        /// decide whether email and push notifications are sent for each saved copy.
        /// </summary>
        private async Task SendEmailAndFirebaseNotif(List<CombinedVacationRequestDto> combindVacationLst, List<EmployeeSendEmailModel> toMailingListEmployee)
        {

            var requestType = _unitOfWork.WfCommenRepo.GetRequestType(Convert.ToInt32(WfRequestTypes.VacationRequest));
            WfRequestTypeDto wfRequestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);
            foreach (var empVacation in combindVacationLst)
            {
                // Matched by employee code with FirstOrDefault. When a code appears twice in the
                // list, both copies get the first copy's model.
                var employeeData = toMailingListEmployee.FirstOrDefault(x => x.EmployeeCode == empVacation.EmployeeId);
                List<EmployeeDto> toMailingList = employeeData.ToMailingList;
                if (requestType.SendEmailNotification)
                {
                    SendMail(empVacation, toMailingList, EmailTemplateCodes.VacationReplacement);
                }
                if (requestType.IsMobile)
                {
                    // VacationRequestId on the copy is whatever the last detail in the save loop
                    // left there, or 0 if it is null.
                    var signatureId = _unitOfWork.CombinedVacationsRequestSignatureRepo.GetSignatureIdForNotificationFirstSign(empVacation.VacationRequestId.GetValueOrDefault());
                    // RequestId comes from the mailing model, which holds the unit number.
                    // StepNumber is 1 because the signature id is looked up for the first
                    // signature.
                    var firebaseNotificationCommenDto = new FirebaseNotificationCommenDto
                    {
                        UserIdz = employeeData.UserIdz,
                        RequestType = Convert.ToInt32(WfRequestTypes.VacationRequest),
                        TrackCode = employeeData.TrackCode,
                        MailingList = employeeData.ToMailingList,
                        NotificationTemplateCode = Convert.ToInt32(EmployeeStatus.VacationAdded),
                        SignatureLink = GetSignatureLink(wfRequestTypeDto, empVacation.UnitNumber),
                        FirebaseRequestDataDto = new FirebaseRequestDataDto
                        {
                            RequestId = employeeData.RequestId,
                            SignatureId =signatureId,
                            RequestType = Convert.ToInt32(WfRequestTypes.VacationRequest),
                            StepNumber = 1,
                        }
                    };
                    SendFirebaseNotification(empVacation, firebaseNotificationCommenDto);
                }

            }
        }

        /// <summary>
        /// Reads six configuration values on every call, so once per employee. It then fixes
        /// TrackCode, optionally splits the details, and validates each detail against the
        /// employee's other requests, leave transactions and replacement.
        /// </summary>
        private void CheckCombinedVacationDetails(CombinedVacationRequestDto vacationRequest, bool isAdd)
        {
            VacationRequestConfigParameter configParameter = new VacationRequestConfigParameter();
            configParameter.WFWorkByVacationTracks = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFWorkByVacationTracks));
            configParameter.WFAllowMultipleVacationRequest = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFAllowMultipleVacationRequest));
            configParameter.VacCheckCalculationWays = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacCheckCalculationWays));
            configParameter.WFReplacementApprove = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFReplacementApprove));
            configParameter.VacOverlappingVacation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacOverlappingVacation));
            configParameter.VacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacBalanceCalcPeriod));
            var wFWorkByVacationTracks = configParameter.WFWorkByVacationTracks;
            // Zero means no track yet, because the caller resets it per employee. The employee's
            // default vacation track is used.
            if (vacationRequest.TrackCode == 0)
            {
                vacationRequest.TrackCode = _unitOfWork.WfEmployeeTrackRepo.GetEmployeeTrackReturnTrack(vacationRequest.EmployeeId, Convert.ToInt32(WfRequestTypes.VacationRequest)).TrackId;
            }
            // With a single detail, a track tied to its vacation type replaces the default, but
            // only when the lookup returns nonzero.
            if (wFWorkByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count == 1)
            {
                int TrackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId, Convert.ToInt32(WfRequestTypes.VacationRequest), vacationRequest.CombinedVacationsRequestDetails[0].VacationTypeId);
                if (TrackCode != 0)
                {
                    vacationRequest.TrackCode = TrackCode;
                }
            }
            var allowMultipleVacationRequest = configParameter.WFAllowMultipleVacationRequest;
            var checkCalculationWays = configParameter.VacCheckCalculationWays;
            var balanceCalcPeriod = configParameter.VacBalanceCalcPeriod;

            var isAutoWeekendDay = _unitOfWork.WfCommenRepo.GetOutAutoWeekendDay(vacationRequest.EmployeeId);

            // Splitting is skipped when multiple requests are not allowed or when the employee has
            // the auto weekend-day setting.
            if (allowMultipleVacationRequest && !isAutoWeekendDay)
            {
                vacationRequest = SplitVacation(vacationRequest);
            }


            // The name lists start empty on every call so that names from a previous employee do
            // not carry over.
            vacationRequest.VacationTypeNameList = new List<string>();
            vacationRequest.VacationTypeNameArList = new List<string>();
            if (vacationRequest.CombinedVacationsRequestDetails.Count() > 1)
            {
                // Details of the same request must not overlap each other, using the inclusive
                // rule in DatesOverlap.
                if (HasOverlappingRequests(vacationRequest.CombinedVacationsRequestDetails))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgCantOverlappingVacation
                                   + "("
                                   + CombinedVacationRequestRes.EmployeeCodeLabel
                                   + ":"
                                   + vacationRequest.EmployeeId.ToString() + ")");
                }
            }

            foreach (var combindVac in vacationRequest.CombinedVacationsRequestDetails)
            {
                // Both Hijri dates are filled only when FromDateHijri is empty. In that case
                // ToDateHijri is recomputed even if it was set.
                if (string.IsNullOrEmpty(combindVac.FromDateHijri))
                {
                    combindVac.FromDateHijri = DateUtilities.ConvertDateToHijri(combindVac.FromDate);
                    combindVac.ToDateHijri = DateUtilities.ConvertDateToHijri(combindVac.ToDate);

                }
                // The request-date window is enforced only for new details, and only when the
                // caller lacks the workflow-at-any-time privilege.
                if (combindVac.VacationRequestId == 0 && !vacationRequest.ProvideWorkflowAtAnyTime)
                {

                    CheckRequestDateValidationByRequestType(combindVac);
                }

                CheckMaxDaysPerMonthValidation(vacationRequest, combindVac);

                CheckCombindVacationDetailsValidation(vacationRequest, combindVac);

                CheckVacationCollectCode(vacationRequest, combindVac);



                // With several details, each one may override TrackCode. The last detail whose
                // type has a nonzero track decides the final value.
                if (wFWorkByVacationTracks && vacationRequest.CombinedVacationsRequestDetails.Count > 1)
                {
                    int TrackCode = _unitOfWork.WfCommenRepo.GetVacationEmployeeTrackCode(vacationRequest.EmployeeId, Convert.ToInt32(WfRequestTypes.VacationRequest), combindVac.VacationTypeId);
                    if (TrackCode != 0)
                    {
                        vacationRequest.TrackCode = TrackCode;
                    }
                }
                PrepareVacationModelForSave(vacationRequest, combindVac);

                var replacementApprove = configParameter.WFReplacementApprove;

                // Mapped after the detail is prepared into vacationRequest, so the duplicate
                // checks below test this detail's values.
                var vacationRequestEntity = _mapper.Map<VacationRequest>(vacationRequest);
                if (replacementApprove)
                {
                    // The replacement employee must have neither another request as replacement
                    // nor a vacation of their own in this period.
                    if (vacationRequest.ReplacementEmployeeCode != null)
                    {
                        if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateReplacementRequest(vacationRequestEntity, combindVac.VacationRequestId))
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveRequest);
                        }
                        if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateReplacementVacation(vacationRequestEntity))
                        {
                            throw new CustomException(CombinedVacationRequestRes.ReplacementHaveVacation);
                        }
                    }
                }
                byte vacationCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode(combindVac.VacationTypeId);
                // The first-months-after-hiring rule applies only to annual collect codes, when
                // calculation-way checking is on and the balance period is the configured
                // VacBalanceCalcPeriodsConfig value shown here.
                if (checkCalculationWays && vacationCollectCode == (byte)CollectionHours.Annual && balanceCalcPeriod == (int)VacBalanceCalcPeriodsConfig.بداية_الاجازة)
                {
                    VacationCalculationWaysforFirstMonthsAfterHiring(vacationRequest, vacationCollectCode);
                }
                CheckCompensationDateValidation(combindVac, vacationRequestEntity, vacationCollectCode);

                // An overlap with existing requests is allowed only when VacOverlappingVacation is
                // on. The leave-transaction overlap below is always rejected.
                if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateVacationRequest(vacationRequestEntity, vacationRequestEntity.VacationRequestId) && !configParameter.VacOverlappingVacation)
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedRequests
                                   + "("
                                   + CombinedVacationRequestRes.EmployeeCodeLabel
                                   + ":"
                                   + vacationRequest.EmployeeId.ToString() + ")");
                }

                if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateLeaveTransaction(vacationRequestEntity))
                {
                    throw new CustomException(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedLeaveTransaction
                                   + "("
                                   + CombinedVacationRequestRes.EmployeeCodeLabel
                                   + ":"
                                   + vacationRequest.EmployeeId.ToString() + ")");
                }
                if (vacationRequest.CombinedVacationsRequestDetails != null)
                {
                    if (vacationRequest.CombinedVacationsRequestDetails.Count > 1)
                    {
                        // When vacation time is shown, several details must all fall in the same
                        // month.
                        if (vacationRequest.ShowVacationTime == true && CheckDifferentMonth(vacationRequest))
                        {
                            throw new CustomException(CombinedVacationRequestRes.MsgCanNotAddMultyVacationTypeWithDifferentMonths
                                    + "("
                                    + CombinedVacationRequestRes.EmployeeCodeLabel
                                    + ":"
                                   + vacationRequest.EmployeeId.ToString() + ")");
                        }
                    }
                }


                // Stamps every file with the vacation request type. It repeats for each detail,
                // with the same result each time.
                if (vacationRequest.RequestsFiles != null && vacationRequest.RequestsFiles.Count > 0)
                    vacationRequest.RequestsFiles.ForEach(p => p.RequestTypeCode = Convert.ToInt32(WfRequestTypes.VacationRequest));
            }
        }
        /// <summary>
        /// Compares every pair once, so n details cost n(n-1)/2 checks. It returns at the first
        /// overlap, and null or one detail never overlaps.
        /// </summary>
        private bool HasOverlappingRequests(List<CombinedVacationsRequestDetailDto> vacationRequests)
        {
            if (vacationRequests == null || vacationRequests.Count <= 1)
            {
                return false;
            }
            for (int i = 0; i < vacationRequests.Count; i++)
            {
                var firstRequest = vacationRequests[i];
                for (int j = i + 1; j < vacationRequests.Count; j++)
                {
                    var secondRequest = vacationRequests[j];
                    if (DatesOverlap(firstRequest.FromDate, firstRequest.ToDate, secondRequest.FromDate, secondRequest.ToDate))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        private bool DatesOverlap(DateTime firstFrom, DateTime firstTo, DateTime secondFrom, DateTime secondTo)
        {
            // Bounds are inclusive. 1–5 and 5–8 overlap because 1 <= 8 and 5 >= 5, while 1–4 and
            // 5–8 do not because 4 >= 5 is false.
            return firstFrom <= secondTo && firstTo >= secondFrom;
        }

        /// <summary>
        /// RequestId carries the unit number, not a detail id. UserIdz lists every recipient's user
        /// id for the push notification.
        /// </summary>
        private EmployeeSendEmailModel PrepareSendEmailModel(CombinedVacationRequestDto vacationRequest, List<EmployeeDto> toMailingList)
        {
            return new EmployeeSendEmailModel()
            {
                EmployeeCode = vacationRequest.EmployeeId,
                ToMailingList = toMailingList,
                RequestId = vacationRequest.UnitNumber,
                TrackCode = vacationRequest.TrackCode,
                UserIdz = toMailingList.Select(x => x.UserId).ToList()
            };
        }


        private void SendMail(CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses, EmailTemplateCodes emailTemplateCodes)
        {
            // ModifiedBy wins when it is greater than 0. For example, null or 0 gives AddBy and 7
            // gives 7. A null ModifiedBy already fails the > 0 test.
            int actionBy = vacationRequest.ModifiedBy > 0 && vacationRequest.ModifiedBy != null ? vacationRequest.ModifiedBy ?? 0 : vacationRequest.AddBy;

            SendCommonMailDto sendMailDto = new SendCommonMailDto()
            {
                EmailTemplateDto = GetEmailTemplateForRequest(vacationRequest, emailTemplateCodes, lstMailAddresses, actionBy),
                ActionBy = actionBy,
                lstMailAddresses = lstMailAddresses,
                RequestId = vacationRequest.VacationRequestId ?? 0,
                TrackCode = vacationRequest.TrackCode,
                RequestTypeId = Convert.ToInt32(WfRequestTypes.VacationRequest)
            };

            SendRequestMail(sendMailDto);
        }
        /// <summary>
        /// Loads the template by code and by the employee's level, then fills body and message from
        /// the same template fields. The message is also reduced to plain text, and the subject is
        /// extended according to SubjectAppendCode.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(CombinedVacationRequestDto vacationRequest, EmailTemplateCodes emailTemplateCodes, List<EmployeeDto> lstMailAddresses, int userCode)

        {
            var employeeInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(vacationRequest.EmployeeId, AppConfiguration.CurrentLanguage);
            var user = _unitOfWork.SecurityUserRepo.GetById(userCode);
            // A user without an employee code is looked up as employee 0.
            var employee = _unitOfWork.EmployeeRepo.GetById(user.EmployeeCode ?? 0);
            var emailTemplate = _unitOfWork.WfCommenRepo.GetEmailTemplate((int)emailTemplateCodes, employeeInfo.LevelCode.GetValueOrDefault());
            var emailTemplateDto = _mapper.Map<EmailTemplateDto>(emailTemplate);
            var requestType = _unitOfWork.WfCommenRepo.GetRequestType(Convert.ToInt32(WfRequestTypes.VacationRequest));
            WfRequestTypeDto wfRequestTypeDto = _mapper.Map<WfRequestTypeDto>(requestType);
            // The signature link uses the unit number, so it points to the whole request rather
            // than a single detail.
            var templateFields = GetTemplateFields(GetSignatureLink(wfRequestTypeDto, vacationRequest.UnitNumber), vacationRequest, lstMailAddresses, employeeInfo, user, employee);
            emailTemplateDto.Body = RazorTemplateEngine.RazorParse(emailTemplateDto.Body, templateFields);
            if (!string.IsNullOrEmpty(emailTemplateDto.MessageTemplate))
            {
                emailTemplateDto.MessageTemplate = RazorTemplateEngine.RazorParse(emailTemplateDto.MessageTemplate, templateFields);
                // The message template is rendered like the body and then has its HTML stripped.
                emailTemplateDto.MessageTemplate = emailTemplateDto.MessageTemplate.HTMLStripper();
            }

            if (emailTemplateDto.SubjectAppendCode != null)
            {
                string subjectAddLabel = string.Empty;
                // Any append code not listed leaves the label empty, so the subject just gets a
                // trailing space.
                switch ((SubjectAppendItems)emailTemplateDto.SubjectAppendCode)
                {
                    case SubjectAppendItems.EmployeeArName:
                        subjectAddLabel = employeeInfo.Arabic_Name;
                        break;
                    case SubjectAppendItems.EmployeeEnName:
                        subjectAddLabel = employeeInfo.English_Name;
                        break;
                    case SubjectAppendItems.TemplateFieldVacationTypeNameAr:
                        subjectAddLabel = templateFields.VacationTypeNameAr;
                        break;
                    case SubjectAppendItems.TemplateFieldVacationTypeName:
                        subjectAddLabel = templateFields.VacationTypeName;
                        break;
                }
                emailTemplateDto.Subject = emailTemplateDto.Subject + " " + subjectAddLabel;
            }
            return emailTemplateDto;
        }

    }
}
