using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    // Saving a vacation request's files, signature chain and request mail.
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// Writes the files' content where GetRequstFile reads it: Azure Blob when WFWorkedAzure is
        /// on, otherwise the request's folder under WorkFlowFolder. Files without content are skipped.
        /// </summary>
        public async Task SaveAttachmentListFiles(List<RequestsFileDto> files, double requestCode, int requestType)
        {
            if (files == null || files.Count == 0)
                return;
            bool workedAzure = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFWorkedAzure));
            var localStorage = new LocalStorageManagement();
            foreach (var file in files.Where(p => !string.IsNullOrEmpty(p.FileContent)))
            {
                var content = Convert.FromBase64String(file.FileContent);
                // Only the name itself is kept, so a file name cannot point outside the request's folder.
                var fileName = Path.GetFileName(file.FileName);
                if (workedAzure)
                {
                    var storage = new AzureStorageManagement(AzureServicePlanEnum.Plan1, AppConfiguration.WorkFlowFolder ?? "", requestCode.ToString("0000000"), requestType.ToString("000"));
                    await storage.UploadFile(fileName, content);
                }
                else
                {
                    localStorage.WriteFile(Path.Combine(localStorage.GetWorkFlowPathAttachment(requestCode, (RequestType)requestType), fileName), content);
                }
            }
        }

        /// <summary>
        /// Builds and saves the vacation request's chain of signatures from its track (TrackCode), by
        /// the rules of the master requests' chain: the employee's own step and the employee never
        /// sign; a missing or inactive signer refuses the request on a required step and is left out
        /// on a skippable one; with IgnoreDuplicateUser a user signs once; the first signer (or the
        /// user the signer delegated vacation requests to) signs now, the others later. The chain is
        /// put on the given part. An edit keeps the request's saved chain unless
        /// WFDeleteSignatureAndAddInRequestModified is on or none is left. targetEmployees gets the
        /// first signer, waitingSigns the chain's users by step. Saved with the next commit.
        /// </summary>
        public void SaveVacationRequestSignatures(VacationRequest entity, bool isAdd, out List<EmployeeDto> targetEmployees, out List<int> waitingSigns)
        {
            SaveVacationSignatureChain(entity, isAdd, null, out targetEmployees, out waitingSigns);
        }

        /// <summary>
        /// The same chain with the replacement employee first, who accepts standing in before the
        /// track's signers sign; replacementEmployees gets the replacement employee.
        /// </summary>
        public void SaveReplacementEmployee(VacationRequest entity, bool isAdd, out List<EmployeeDto> replacementEmployees, out List<int> waitingSigns)
        {
            var replacement = GetEmployeeByUserType(entity.ReplacementEmployeeCode, (int)UserType.Employee, null);
            if (replacement == null || replacement.UserId == 0 || replacement.Active == 0)
                throw new CustomException(CombinedVacationRequestRes.MsgReplacementUserNotFound);
            SaveVacationSignatureChain(entity, isAdd, replacement, out replacementEmployees, out waitingSigns);
        }

        private void SaveVacationSignatureChain(VacationRequest entity, bool isAdd, EmployeeDto replacement, out List<EmployeeDto> firstSigners, out List<int> waitingSigns)
        {
            firstSigners = new List<EmployeeDto>();
            var signatureRepo = _unitOfWork.CombinedVacationsRequestSignatureRepo;
            if (!isAdd)
            {
                var partIds = _unitOfWork.CombinedVacationRequestRepo.GetUnitRequests(entity.UnitNumber, entity.EmployeeId).Select(p => p.VacationRequestId).ToList();
                var saved = signatureRepo.GetByRequestIds(partIds);
                if (saved.Any() && !Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified)))
                {
                    waitingSigns = saved.Select(p => p.UserId).ToList();
                    return;
                }
                signatureRepo.RemoveRange(saved);
            }

            var signatures = new List<VacationRequestSignature>();
            if (replacement != null)
            {
                firstSigners.Add(replacement);
                signatures.Add(NewVacationSignature(entity, signatures, replacement.UserId, (int)UserType.Employee, ApproveSignatureTurnIndex.Employee));
            }

            var track = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.Employee).OrderBy(p => p.StepNumber))
            {
                var stepName = GetUserTypeName(step.UserTypeId);
                var employeeCode = _unitOfWork.EmployeeRepo.GetEmployeeType(entity.EmployeeId, step.UserTypeId, step.UserId, null, null);
                var signer = CheckSigner(entity.EmployeeId, GetEmployeeByUserType(employeeCode, step.UserTypeId, step.UserId), step.Skippable, stepName);
                if (signer == null || track.IgnoreDuplicateUser && signatures.Any(p => p.UserId == signer.UserId))
                    continue;

                var userId = signer.UserId;
                var turn = ApproveSignatureTurnIndex.Other;
                if (signatures.Count == 0)
                {
                    var firstSigner = GetFirstSigner(entity.AddDate, signer, WfRequestTypes.VacationRequest, entity.EmployeeId, stepName);
                    firstSigners.Add(firstSigner);
                    userId = firstSigner.UserId;
                    turn = ApproveSignatureTurnIndex.Employee;
                }
                signatures.Add(NewVacationSignature(entity, signatures, userId, step.UserTypeId, turn));
            }

            signatureRepo.AddRange(signatures);
            waitingSigns = signatures.Select(p => p.UserId).ToList();
        }

        private static VacationRequestSignature NewVacationSignature(VacationRequest entity, List<VacationRequestSignature> signatures, int userId, int userTypeId, ApproveSignatureTurnIndex turn)
        {
            return new VacationRequestSignature
            {
                VacationRequestId = entity.VacationRequestId,
                UserId = userId,
                StepNumber = signatures.Count + 1,
                Turn = (int)turn,
                UserTypeId = userTypeId
            };
        }

        /// <summary>
        /// Mails a saved request to its recipients, and sends the mail's message as WhatsApp when the
        /// request type asks for it. With the general password the alternate address and number of
        /// the settings receive them instead.
        /// </summary>
        public void SendRequestMail(SendCommonMailDto model)
        {
            string alternateReceiveEmail = string.Empty;
            string alternateMobileNumber = string.Empty;
            if (SendMailData.IsGeneralPassword)
            {
                alternateReceiveEmail = Convert.ToString(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AlternateReceiveEmail));
                alternateMobileNumber = Convert.ToString(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WhatsAppAlternateMobileNumber));
            }
            var mailingList = model.lstMailAddresses ?? new List<EmployeeDto>();
            UpdateMailingList(mailingList, alternateReceiveEmail);
            ExtentionMethods.SendMailWithEmbeddedImagesAsync((RequestType)model.RequestTypeId, model.TrackCode, mailingList, null, null,
                model.EmailTemplateDto.Subject, model.EmailTemplateDto.Body, model.RequestId, model.ActionBy, SendMailData.IsSendMail, ConnectionManager.BranchId).GetAwaiter().GetResult();

            var requestType = _unitOfWork.WfCommenRepo.GetRequestType(model.RequestTypeId);
            if (requestType.AsyncWhatsAppMessage && !string.IsNullOrEmpty(model.EmailTemplateDto.MessageTemplate))
            {
                int whatsAppSetting = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.SendWhatsAppMessageSetting));
                UpdateMailingListMobile(mailingList, alternateMobileNumber);
                ExtentionMethods.SendWhatsAppMessage((RequestType)model.RequestTypeId, model.TrackCode, mailingList, model.EmailTemplateDto.MessageTemplate,
                    model.RequestId, model.ActionBy, SendMailData.IsSendMail, whatsAppSetting, ConnectionManager.BranchId);
            }
        }
    }
}
