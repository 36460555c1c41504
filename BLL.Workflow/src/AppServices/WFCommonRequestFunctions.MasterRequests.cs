using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using Models.Workflow;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    // The chain of signatures of a master request, built from its track.
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// Builds and saves the request's chain of signatures from its track's steps, by the rules
        /// of MasterRequestsAppService.SaveRenewContractRequestSignatures: the requester's own step
        /// and the request's owner never sign; a missing or inactive signer refuses the request on a
        /// required step and is left out on a skippable one; with IgnoreDuplicateUser a user signs
        /// once; the first signer (or the user the signer delegated to) signs now, the others later.
        /// On edit the chain is built again only when WFDeleteSignatureAndAddInRequestModified is
        /// set. lstMailAddresses gets the first signer. The employee's assignment (assignmentCode)
        /// gives the section the signers are found in, unless otherSectionCode names one.
        /// </summary>
        public void SaveRequestSignatures(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, int? assignmentCode, string hirarchyCode = "", string otherSectionCode = "")
        {
            SaveSignatureChain(entity, isAdd, assignmentCode, null, hirarchyCode, otherSectionCode, out lstMailAddresses);
        }

        /// <summary>
        /// The same as SaveRequestSignatures, with the manager of the section first in the chain.
        /// </summary>
        public void SaveRequestSignaturesWithSectionMangerApproval(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, string sectionCode, string hirarchyCode = "", string otherSectionCode = "")
        {
            SaveSignatureChain(entity, isAdd, null, sectionCode ?? string.Empty, hirarchyCode, otherSectionCode, out lstMailAddresses);
        }

        /// <summary>
        /// The signer as an employee: the fixed user (userId) when given, else the employee's user
        /// (one of the user type first). UserId is 0 for an employee without a user; null when there
        /// is neither user nor employee.
        /// </summary>
        public EmployeeDto GetEmployeeByUserType(int? employeeCode, int userTypeId, int? userId = null)
        {
            var user = userId.HasValue ? _unitOfWork.SecurityUserRepo.GetById(userId.Value)
                : employeeCode.HasValue ? _unitOfWork.SecurityUserRepo.GetUserByEmployeeCode(employeeCode.Value, userTypeId) : null;
            var code = user != null ? user.EmployeeCode : employeeCode;
            var employee = code.HasValue ? _unitOfWork.EmployeeRepo.GetById(code.Value) : null;
            if (user == null && employee == null)
                return null;

            var result = employee != null ? _mapper.Map<EmployeeDto>(employee) : new EmployeeDto();
            result.UserId = user?.SecurityUserCode ?? 0;
            result.Active = user != null && user.Active ? 1 : 0;
            return result;
        }

        /// <summary>
        /// The user a delegation hands signing to, as an employee (UserId 0 when that user does not
        /// exist); null without a delegation.
        /// </summary>
        public EmployeeDto MapFromEmpDelegation(EmployeeDelegation delegation)
        {
            if (delegation == null)
                return null;
            return GetEmployeeByUserType(null, (int)UserType.Employee, delegation.DelegateUserId) ?? new EmployeeDto();
        }

        /// <summary>
        /// The user type's name in the current language; its code when there is no such type.
        /// </summary>
        public string GetUserTypeName(int userTypeId)
        {
            var userType = _unitOfWork.SecurityUserRepo.GetUserTypesByIdsList(new List<int> { userTypeId }).FirstOrDefault();
            if (userType == null)
                return userTypeId.ToString();
            return AppConfiguration.CurrentLanguage == Languages.Arabic ? userType.ArabicName : userType.Name;
        }

        /// <summary>
        /// The user's name in the current language, else the login name; the code when there is no
        /// such user.
        /// </summary>
        public string GetUserName(int userId)
        {
            var user = _unitOfWork.SecurityUserRepo.GetById(userId);
            if (user == null)
                return userId.ToString();
            return (AppConfiguration.CurrentLanguage == Languages.Arabic ? user.Arabic_Name : user.Name) ?? user.UserName;
        }

        // managerSectionCode: null, or the section whose manager signs first.
        private void SaveSignatureChain(WfMasterRequest entity, bool isAdd, int? assignmentCode, string managerSectionCode, string hirarchyCode, string otherSectionCode, out List<EmployeeDto> lstMailAddresses)
        {
            lstMailAddresses = new List<EmployeeDto>();
            if (!isAdd && !Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified)))
                return;

            // Delegations are looked up for the request's own employee; a request without one
            // belongs to the acting user (the creator on add, the modifier on edit).
            var fromEmpCode = entity.EmployeeCode;
            if (!entity.EmployeeCode.HasValue)
                entity.EmployeeCode = _unitOfWork.SecurityUserRepo.GetById(isAdd ? entity.CreatedBy : entity.ModifiedBy ?? 0).EmployeeCode;
            if (assignmentCode.HasValue && string.IsNullOrEmpty(otherSectionCode))
                otherSectionCode = _unitOfWork.WfCommenRepo.GetAssignmentSectionCode(entity.EmployeeCode ?? 0, assignmentCode.Value);

            var signatures = new List<WfMasterRequestsSignature>();
            if (managerSectionCode != null)
            {
                var managerCode = _unitOfWork.WfCommenRepo.GetSectionByCode(managerSectionCode)?.ManagerCode;
                var manager = CheckSigner(entity.EmployeeCode, GetEmployeeByUserType(managerCode, (int)UserType.Employee, null), false, WorkflowCommonRes.SectionManager);
                if (manager != null)
                    AddSignature(entity, fromEmpCode, signatures, lstMailAddresses, manager, null, false, WorkflowCommonRes.SectionManager);
            }

            var track = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            foreach (var step in track.WfTrackDetails.Where(p => p.UserTypeId != (int)UserType.Employee).OrderBy(p => p.StepNumber))
            {
                var stepName = GetUserTypeName(step.UserTypeId);
                var employeeCode = _unitOfWork.EmployeeRepo.GetEmployeeType(entity.EmployeeCode ?? 0, step.UserTypeId, step.UserId, hirarchyCode, otherSectionCode);
                var signer = CheckSigner(entity.EmployeeCode, GetEmployeeByUserType(employeeCode, step.UserTypeId, step.UserId), step.Skippable, stepName);
                if (signer == null || track.IgnoreDuplicateUser && signatures.Any(p => p.UserCode == signer.UserId))
                    continue;
                AddSignature(entity, fromEmpCode, signatures, lstMailAddresses, signer, step.UserTypeId, step.IsRecommandOnly, stepName);
            }

            // Without any signer nothing is written, and a stored chain stays.
            if (signatures.Any())
            {
                entity.WfMasterRequestsSignatures = signatures;
                _unitOfWork.MasterRequestRepo.SaveRequestSignatures(entity);
            }
        }

        // The signer of a step, or null when the step is left out: a missing or inactive signer
        // refuses the request on a required step; the owner never signs their own request.
        private EmployeeDto CheckSigner(int? ownerEmployeeCode, EmployeeDto signer, bool skippable, string stepName)
        {
            if (signer == null || signer.UserId == 0)
            {
                if (!skippable)
                    throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, stepName));
                return null;
            }
            if (signer.EmployeeCode == ownerEmployeeCode)
                return null;
            if (signer.Active == 0)
            {
                if (!skippable)
                    throw new CustomException(string.Format(ValidationMessageRes.MsgUserNotActive, GetUserName(signer.UserId), stepName));
                return null;
            }
            return signer;
        }

        // Adds the signer at the end of the chain. The first signer signs now (see GetFirstSigner); the
        // others wait their turn.
        private void AddSignature(WfMasterRequest entity, int? fromEmpCode, List<WfMasterRequestsSignature> signatures, List<EmployeeDto> lstMailAddresses,
            EmployeeDto signer, int? userTypeCode, bool isRecommandOnly, string stepName)
        {
            var userCode = signer.UserId;
            var turn = ApproveSignatureTurnIndex.Other;
            if (signatures.Count == 0)
            {
                var firstSigner = GetFirstSigner(entity.CreationDate, signer, (RequestType)entity.RequestTypeCode, fromEmpCode, stepName);
                lstMailAddresses.Add(firstSigner);
                userCode = firstSigner.UserId;
                turn = ApproveSignatureTurnIndex.Employee;
            }

            signatures.Add(new WfMasterRequestsSignature
            {
                UserCode = userCode,
                StepNumber = signatures.Count + 1,
                Turn = (int)turn,
                Approved = (int)SetSignatureStatus.Wait,
                MasterRequestCode = entity.MasterRequestCode,
                UserTypeCode = userTypeCode,
                IsRecommandOnly = isRecommandOnly
            });
        }

        // The user who signs first: the signer, or the active user the signer delegated to for the
        // request's type on the given day.
        private EmployeeDto GetFirstSigner(DateTime date, EmployeeDto signer, Enum requestType, int? fromEmpCode, string stepName)
        {
            var delegation = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(date, signer.EmployeeCode, requestType, fromEmpCode));
            if (delegation != null && delegation.UserId == 0)
                throw new CustomException(string.Format(ValidationMessageRes.MsgEmployeeInTrackNotFound, stepName));
            if (delegation != null && delegation.Active == 0)
                throw new CustomException(string.Format(ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(delegation.UserId), stepName));
            return delegation ?? signer;
        }
    }
}
