/*
 * Creates, edits and deletes workflow master requests, and builds the approval signature chain for
 * contract renewal requests. Add and Edit run the same checks before storing anything: the creator
 * must be allowed to file for the employee, a missing track code is filled in on the DTO, the DTO
 * is mapped to an entity, and the track is checked against the request type and the employee.
 * Duplicate or overlapping requests are rejected, and so are request dates outside the allowed
 * window, and missing Hijri dates are then filled in. After saving, each picks a signature builder
 * by request type and receives the mail recipients through an out list. Add, Edit and Remove first
 * copy LogData onto the shared unit of work.
 */
using AutoMapper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto; 
using Models.Workflow.RecruitRequests.Dto;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Models.Workflow.Resource.WorkflowCommonRes;
using ApplicationContext = DAL.Workflow.ApplicationContext;
using Resource = Models.Workflow.Resource;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// Application service for master requests; every repository call goes through the injected
    /// unit of work.
    /// </summary>
    public class MasterRequestsAppService : WFCommonRequestFunctions, _IAppServices.IMasterRequestsAppService, _IAppServices.ILogData
    {
        /// <summary>
        /// The same mapper and unit of work instances are also handed to the base constructor, so
        /// both levels work on one unit of work.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public MasterRequestsAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// get request type by code
        /// </summary>
        /// <param name="id">request id</param>
        /// <returns></returns>
        public WfRequestTypeDto GetRequestTypeById(int id)
        {
            // The id is passed straight to the repository's request type lookup, and the result is
            // mapped to a DTO.
            var result = _unitOfWork.MasterRequestRepo.GetRequestTypeById(id);
            return _mapper.Map<WfRequestTypeDto>(result);
        }

        /// <summary>
        /// Returns false when the track doesn't exist or belongs to another request type. Otherwise
        /// it asks whether the employee is on that track. Monthly effects requests get a second
        /// chance by effect type, and academic and development requests pass even without an
        /// employee match.
        /// </summary>
        private bool CheckIsValidTrack(WfMasterRequest entity)
        {
            var entityResult = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            if (entityResult == null) return false;
            if (entityResult.RequestTypeId != entity.RequestTypeCode) return false;
            // With no employee on the request, the acting user's employee is used. A new request
            // (MasterRequestCode 0) takes it from CreatedBy, and an existing one from ModifiedBy,
            // or 0 when that is null.
            var employeeCode = entity.EmployeeCode ?? _unitOfWork.SecurityUserRepo.GetById(
                entity.MasterRequestCode == 0 ? entity.CreatedBy : entity.ModifiedBy ?? 0).EmployeeCode;
            var result = _unitOfWork.WfCommenRepo.CheckEmployeeTrack(employeeCode ?? 0, entityResult.RequestTypeId, entityResult.TrackId);
            // Ignore this condition if track for multi employee from same section and not has effect for all employees
            if (!result && entity.RequestTypeCode == (int)RequestType.MonthlyEffects)
                result = _unitOfWork.TrackRepo.GetTraksByRequestType(entity.RequestTypeCode).Any(w =>
                    w.MonthlyEffectTypeCode == entity.MonthlyEffectsRequestNavigations.MonthlyEffectTypeCode &&
                    w.TrackId == entity.TrackCode);

            // Example: an academic request whose track exists and matches its type returns true
            // even when CheckEmployeeTrack answered false.
            if (!result && entity.RequestTypeCode != (int)RequestType.Academic && entity.RequestTypeCode != (int)RequestType.DevelopmentRequest)
                return false;
            return true;
        }

        /// <summary>
        /// add new request
        /// </summary>
        /// <param name="dto">request dto object</param>
        /// <returns></returns>
        public virtual WfMasterRequest Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            // Runs before anything else, so a request for an employee the creator may not act for
            // fails before any lookup or write.
            CheckEmployeePrivilageRequest(dto);
            _unitOfWork.LogData = LogData;
            // The track is filled on the DTO before mapping, so the mapped entity carries the
            // resolved track code.
            if (dto.TrackCode == 0)
                SetTrackCodeIFNotExist(dto);
            var entity = _mapper.Map<WfMasterRequest>(dto);
            string HirarchyCode = string.Empty;
            string OtherSectionCode = string.Empty;
            // The cost center's hierarchy code and the other section code are only passed on to
            // the signature builders, where they steer which employee fills each track step.
            if (dto.FinancialPaymentHrRequestNavigations != null)
            {
                var CostCenterCode = dto.FinancialPaymentHrRequestNavigations!.CostCenterCode;
                HirarchyCode = _unitOfWork.CostCenterRepo.GetById(CostCenterCode).HirarchyCode;
            }

            if (dto.TransferRequestNavigations != null)
                OtherSectionCode = dto.TransferRequestNavigations!.NewSectionCode;

            // When both a transfer and an assignment navigation are present, the assignment's
            // section code wins because it is assigned last.
            if (dto.AssignmentRequestNavigations != null)
                OtherSectionCode = dto.AssignmentRequestNavigations!.SectionCode;

            if (!CheckIsValidTrack(entity))
                throw new CustomException(Resource.WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            // IsApplyDuplicate skips the duplicate check entirely. Requests with no employee code
            // are never checked either.
            if (!dto.IsApplyDuplicate)
            {
                if (dto.EmployeeCode != null && _unitOfWork.MasterRequestRepo.ValidateDuplicateRequest(
                    entity.MasterRequestCode,
                    entity.RequestTypeCode,
                    entity.EmployeeCode,
                    entity.RequestDate,
                    cantAddOtherReqWhenHavePending))
                {
                    // The same repository check serves two messages: with
                    // cantAddOtherReqWhenHavePending it reports pending requests, and otherwise
                    // overlapping ones.
                    if (cantAddOtherReqWhenHavePending)
                        throw new CustomException(Resource.ValidationMessageRes.MsgEmployeeHavePendingRequests);
                    throw new CustomException(Resource.ValidationMessageRes.MsgEmployeeHaveOverlappedRequests);
                }
            }

            // Users holding the ChangeRequestDate authorization bypass the before and after window
            // check on the request date. Here the creator's authorization is checked.
            if (!_unitOfWork.WfCommenRepo.CheckAuthorization(entity.CreatedBy, (int)Authorization.ChangeRequestDate) &&
                !_unitOfWork.MasterRequestRepo.ValidateBeforeAndAfterRequestDate(entity.RequestDate, entity.RequestTypeCode))
            {
                throw new CustomException(Resource.ValidationMessageRes.MsgRequestDateNotValid);
            }

            // Hijri dates supplied on the DTO are kept as mapped, and only empty ones are
            // converted from the Gregorian value. A null RequestDate converts as DateTime's
            // default.
            if (string.IsNullOrEmpty(dto.RequestDateHijri))
                entity.RequestDateHijri = Helper.DateUtilities.ConvertDateToHijri(dto.RequestDate.GetValueOrDefault(), 0);
            if (string.IsNullOrEmpty(dto.CreationDateHijri))
                entity.CreationDateHijri = Helper.DateUtilities.ConvertDateToHijri(dto.CreationDate, 0);

            // The entity is added before the signatures are built, and each builder is given the
            // entity's MasterRequestCode when it creates its signature rows.
            _unitOfWork.MasterRequestRepo.Add(entity);

            // Contract renewals use the builder below. Manpower budget requests that need section
            // manager approval use the budget's own section code. All other requests use the
            // general builder with the assignment code.
            if (entity.RequestTypeCode == (int)RequestType.ContractRenewal)
                SaveRenewContractRequestSignatures(entity, true, out lstMailAddresses, HirarchyCode, OtherSectionCode);
            else if (entity.RequestTypeCode == (int)RequestType.ManpowerBudget &&
                entity.WF_ManpowerBudgetRequestNavigations.ApproveSectionManager)
                SaveRequestSignaturesWithSectionMangerApproval(
                    entity, true, out lstMailAddresses, entity.WF_ManpowerBudgetRequestNavigations.SectionCode, HirarchyCode, OtherSectionCode);
            else
                SaveRequestSignatures(entity, true, out lstMailAddresses, dto.AssignmentCode, HirarchyCode, OtherSectionCode);

            entity.EmployeeCode = dto.EmployeeCode;
            // The caller's DTO receives the request number held on the entity after it was added
            // and signed.
            dto.MasterRequestNo = entity.MasterRequestNo;
            return entity;
        }

        /// <summary>
        /// Only requests for a specific employee are checked. The final argument is 3 for academic,
        /// financial payment and residence requests and 1 for every other type, and a false answer
        /// throws.
        /// </summary>
        private void CheckEmployeePrivilageRequest(WfMasterRequestDto dto)
        {
            if (dto.EmployeeCode.HasValue
                && !_unitOfWork.WfCommenRepo.CheckEmployeePrivilageRequest(dto.CreatedBy, new List<int> { dto.EmployeeCode ?? 0 },
                    ApplicationContext.ConnectionManager.CountryCode,
                    dto.RequestTypeCode == (int)RequestType.Academic || dto.RequestTypeCode == (int)RequestType.FinancialPayment || dto.RequestTypeCode == (int)RequestType.Residence ? 3 : 1))
                throw new CustomException(Resource.WorkflowCommonRes.MsgCantAddRequestForThisEmployee);
        }

        /// <summary>
        /// Mutates dto.TrackCode in place. The employee comes from the DTO, or else from the
        /// creating user.
        /// </summary>
        private void SetTrackCodeIFNotExist(WfMasterRequestDto dto)
        {
            var employeeCode = dto.EmployeeCode ?? _unitOfWork.WfCommenRepo.GetEmployeeCodeByUserCode(dto.CreatedBy);

            // Residence, general and financial payment requests pick their track by their own
            // subtype code, and a null result becomes 0. Every other type uses the employee's
            // track for the request type and throws at once on null or 0.
            if (dto.RequestTypeCode == (int)RequestType.Residence)
                dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode, dto.ResidenceRequestNavigations.ResidenceTypeCode, (int)RequestType.Residence) ?? 0;
            else if (dto.RequestTypeCode == (int)RequestType.GeneralsRequest)
                dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode, dto.GeneralsRequestNavigations.GeneralRequestTypeCode,
                    (int)RequestType.GeneralsRequest) ?? 0;
            else if (dto.RequestTypeCode == (int)RequestType.FinancialPayment)
                dto.TrackCode = _unitOfWork.WfCommenRepo.GetOtherEmployeeTrack(employeeCode, dto.FinancialPaymentRequestNavigations.FinancialPaymentTypeCode, (int)RequestType.FinancialPayment) ?? 0;
            else
                dto.TrackCode = _unitOfWork.WfCommenRepo.GetEmployeeTrackCode(employeeCode, dto.RequestTypeCode) is int value && value != 0 ? value : throw new CustomException(Resource.WorkflowCommonRes.TrackCodeRequired);

            // Catches the 0 that a subtype lookup may have produced.
            if (dto.TrackCode == 0)
                throw new CustomException(Resource.WorkflowCommonRes.TrackCodeRequired);
        }

        /// <summary>
        /// Edit request
        /// </summary>
        /// <param name="dto">request dto object</param>
        /// <returns></returns>
        public virtual WfMasterRequest Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false)
        {
            // Same pre-checks as Add. Here, though, the other section code comes only from the
            // transfer navigation, and the date authorization is checked for ModifiedBy.
            CheckEmployeePrivilageRequest(dto);
            _unitOfWork.LogData = LogData;
            if (dto.TrackCode == 0)
                SetTrackCodeIFNotExist(dto);
            string HirarchyCode = string.Empty;
            if (dto.FinancialPaymentHrRequestNavigations != null)
            {
                var CostCenterCode = dto.FinancialPaymentHrRequestNavigations!.CostCenterCode;
                HirarchyCode = _unitOfWork.CostCenterRepo.GetById(CostCenterCode).HirarchyCode;
            }
            string OtherSectionCode = string.Empty;
            if (dto.TransferRequestNavigations != null)
                OtherSectionCode = dto.TransferRequestNavigations!.NewSectionCode;
            var entity = _mapper.Map<WfMasterRequest>(dto);
            
            if (!CheckIsValidTrack(entity))
                throw new CustomException(Resource.WorkflowCommonRes.MsgTrackNotValidWithRequestType);
            if (!dto.IsApplyDuplicate)
            {
                if (dto.EmployeeCode != null && _unitOfWork.MasterRequestRepo.ValidateDuplicateRequest(
                    entity.MasterRequestCode,
                    entity.RequestTypeCode,
                    entity.EmployeeCode,
                    entity.RequestDate,
                    cantAddOtherReqWhenHavePending))
                {
                    if (cantAddOtherReqWhenHavePending)
                        throw new CustomException(Resource.ValidationMessageRes.MsgEmployeeHavePendingRequests);
                    throw new CustomException(Resource.ValidationMessageRes.MsgEmployeeHaveOverlappedRequests);
                }
            }

            if (!_unitOfWork.WfCommenRepo.CheckAuthorization(entity.ModifiedBy ?? 0, (int)Authorization.ChangeRequestDate) &&
                !_unitOfWork.MasterRequestRepo.ValidateBeforeAndAfterRequestDate(entity.RequestDate, entity.RequestTypeCode))
            {
                throw new CustomException(Resource.ValidationMessageRes.MsgRequestDateNotValid);
            }

            // Edits are allowed only when the stored request exists, no signature has been
            // approved or refused yet, it is a main request, and the editor created it. Any other
            // case throws MsgCantEditRequestHaveAction.
            if (_unitOfWork.MasterRequestRepo.GetById(entity.MasterRequestCode) is WfMasterRequest entityResult &&
                !entityResult.WfMasterRequestsSignatures.Any(s => s.Approved == (int?)SetSignatureStatus.Approve || s.Approved == (int?)SetSignatureStatus.Refused)
                && (entityResult.MainType == (int)MasterRequestType.MainRequest && entityResult.CreatedBy == entity.ModifiedBy))
            {
                if (string.IsNullOrEmpty(dto.ModificationDateHijri))
                    entity.ModificationDateHijri = Helper.DateUtilities.ConvertDateToHijri(dto.ModificationDate.GetValueOrDefault(), 0);
                if (string.IsNullOrEmpty(dto.RequestDateHijri))
                    entity.RequestDateHijri = Helper.DateUtilities.ConvertDateToHijri(dto.RequestDate.GetValueOrDefault(), 0);
                if (string.IsNullOrEmpty(dto.CreationDateHijri))
                    entity.CreationDateHijri = Helper.DateUtilities.ConvertDateToHijri(entityResult.CreationDate, 0);
                // CreationDate and CreatedBy are taken from the stored row, so the incoming DTO
                // can't change who created the request or when.
                entity.CreationDate = entityResult.CreationDate;
                entity.CreatedBy = entityResult.CreatedBy;
                _unitOfWork.MasterRequestRepo.Edit(entity);
                // Files are replaced rather than merged: all old rows are removed, then the DTO's
                // files are stamped with the request code and added again. A request edited with
                // no files ends up with none.
                _unitOfWork.MasterRequestRepo.RemoveOldMasterRequestsFiles(entity.MasterRequestCode);
                if (entity.WfMasterRequestsFiles?.Any() == true)
                {
                    dto.WfMasterRequestsFiles.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                    var requestFileslist = _mapper.Map<List<WfMasterRequestsFile>>(dto.WfMasterRequestsFiles);
                    _unitOfWork.MasterRequestRepo.AddMasterRequestsFiles(requestFileslist);
                }

                // Conditions follow the same remove-then-re-add pattern as files.
                _unitOfWork.MasterRequestRepo.RemoveOldWfMasterRequestsCondition(entity.MasterRequestCode);

                if (entity.WfMasterRequestsConditionNaviagtions?.Any() == true)
                {
                    dto.WfMasterRequestsConditionNaviagtions.ForEach(p => p.MasterRequestCode = entity.MasterRequestCode);
                    var conditionlist = _mapper.Map<List<WfMasterRequestsCondition>>(dto.WfMasterRequestsConditionNaviagtions);
                    _unitOfWork.MasterRequestRepo.AddWfMasterRequestsConditions(conditionlist);
                }
                // The builders receive isAdd false, so for contract renewals a missing employee
                // falls back to ModifiedBy, and signatures are only rebuilt when the
                // delete-and-add config flag is on.
                if (entity.RequestTypeCode == (int)RequestType.ContractRenewal)
                    SaveRenewContractRequestSignatures(entity, false, out lstMailAddresses, HirarchyCode, OtherSectionCode);
                else if (entity.RequestTypeCode == (int)RequestType.ManpowerBudget &&
               entity.WF_ManpowerBudgetRequestNavigations.ApproveSectionManager)
                    SaveRequestSignaturesWithSectionMangerApproval(
                        entity, false, out lstMailAddresses, entity.WF_ManpowerBudgetRequestNavigations.SectionCode, HirarchyCode, OtherSectionCode);
                else
                    SaveRequestSignatures(entity, false, out lstMailAddresses, dto.AssignmentCode, HirarchyCode, OtherSectionCode);
                // As in Add, the DTO value undoes the signature builders' fallback to the acting
                // user's employee.
                entity.EmployeeCode = dto.EmployeeCode;
            }
            else
                throw new CustomException(Resource.WorkflowCommonRes.MsgCantEditRequestHaveAction);
            // Returns the mapped entity, not the stored row that was loaded for the checks.
            return entity;
        }

        /// <summary>
        /// Remove request
        /// </summary>
        /// <param name="entity">request entity</param>
        /// <param name="actionBy">the action employee by </param>
        /// <returns></returns>
        public virtual async Task Remove(WfMasterRequest entity, int actionBy)
        {
            // Uses the signatures already loaded on the passed entity. Deletion is refused with a
            // conflict once any signer has approved or refused, or when actionBy is not the
            // creator.
            _unitOfWork.LogData = LogData;
            if (entity.WfMasterRequestsSignatures.Any(s => s.Approved == (int?)SetSignatureStatus.Approve || s.Approved == (int?)SetSignatureStatus.Refused)
                || entity.CreatedBy != actionBy)
                throw new ConflictException(Resource.WorkflowCommonRes.MsgCantDeleteRequestHaveAction);
            _unitOfWork.MasterRequestRepo.Remove(entity);
        }

        /// <summary>
        /// Builds the signature chain for contract renewals. The first non-employee step of the
        /// track is signed at step 1 by its resolved user, or that user's delegate, unless that
        /// user is the requesting employee. Later steps follow in order with step numbers taken
        /// from the list count. Signatures are built only on add or when the config flag allows
        /// rebuilding on edit.
        /// </summary>
        public List<EmployeeDto> SaveRenewContractRequestSignatures(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, string hirarchyCode = "", string otherSectionCode = "")
        {
            // The config value decides whether edits delete and re-add signatures. When it is
            // false and isAdd is false, no signature is built and an empty mail list is returned.
            var Delete_SaveSignature = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDeleteSignatureAndAddInRequestModified));
            lstMailAddresses = new List<EmployeeDto>();
            // Keeps the employee code as it came in, before the fallback below fills it, for the
            // delegation lookups.
            var fromEmpCode = entity.EmployeeCode;
            if (!entity.EmployeeCode.HasValue)
                entity.EmployeeCode = _unitOfWork.SecurityUserRepo.GetById(isAdd ? entity.CreatedBy : entity.ModifiedBy ?? 0).EmployeeCode;

            var entityTrackResult = _unitOfWork.TrackRepo.GetById(entity.TrackCode);
            var lstMasterRequestsSignature = new List<WfMasterRequestsSignature>();
            var stepNumber = 0;
            // The track needs at least one step whose user type isn't Employee, since First throws
            // on an empty sequence.
            var trackDetail = entityTrackResult.WfTrackDetails
                            .Where(p => p.UserTypeId != (int)UserType.Employee)
                            .OrderBy(p => p.StepNumber).First();

            var fromEmp = _unitOfWork.EmployeeRepo.GetEmployeeType(entity.EmployeeCode ?? 0, trackDetail.UserTypeId, trackDetail.UserId, hirarchyCode, otherSectionCode);
            var entityUser = GetEmployeeByUserType(fromEmp, trackDetail.UserTypeId, trackDetail.UserId);

            if (entityUser == null || entityUser.UserId == 0)
            {
                throw new CustomException(
                    string.Format(Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(trackDetail.UserTypeId)));
            }

            // The delegator lookup is keyed on the request's creation date and request type. A
            // delegate found with user id 0 or marked inactive stops the request.
            var deleget = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(entity.CreationDate,
             entityUser.EmployeeCode, (RequestType)entity.RequestTypeCode, fromEmpCode));

            if (deleget != null && deleget.UserId == 0)
            {
                throw new CustomException(
                    string.Format(Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(trackDetail.UserTypeId)));
            }
            if (deleget != null && deleget.Active == 0)
            {
                throw new CustomException(
                    string.Format(Resource.ValidationMessageRes.MsgUserDelegatorNotActive, GetUserName(deleget.UserId), GetUserTypeName(trackDetail.UserTypeId)));
            }

            // Even when a delegate exists, an inactive first approver still blocks the request.
            if (entityUser.Active == 0)
            {
                throw new CustomException(
                    string.Format(Resource.ValidationMessageRes.MsgUserNotActive, GetUserName(entityUser.UserId), GetUserTypeName(trackDetail.UserTypeId)));
            }

            if (isAdd || Delete_SaveSignature)
            {
                // When the first approver is the requesting employee, no step 1 signature is added
                // here, and the loop promotes the next resolved user instead.
                if (entityUser.EmployeeCode != entity.EmployeeCode)
                {
                    // The mail list only ever receives the first signer, either the delegate or
                    // the user.
                    lstMailAddresses.Add(deleget ?? entityUser);
                    int UserdelegatCode = deleget == null ? entityUser.UserId : deleget.UserId;
                    stepNumber = 1;
                    var userSingnature = new WfMasterRequestsSignature()
                    {
                        UserCode = UserdelegatCode,
                        StepNumber = stepNumber,
                        Turn = (int)ApproveSignatureTurnIndex.Employee,// User will sign first
                        Approved = (int)SetSignatureStatus.Wait,
                        MasterRequestCode = entity.MasterRequestCode,
                        UserTypeCode = trackDetail.UserTypeId,
                        IsRecommandOnly = trackDetail.IsRecommandOnly
                    };
                    lstMasterRequestsSignature.Add(userSingnature);
                }

                // Each later non-employee step is resolved for the same employee. A missing or
                // inactive user throws unless the step is skippable, and a user who is the
                // requester is dropped.
                foreach (var p in entityTrackResult.WfTrackDetails.Where(
                    p => p.StepNumber > trackDetail.StepNumber &&
                         p.UserTypeId != (int)UserType.Employee))
                {
                    var otherEmp = _unitOfWork.EmployeeRepo.GetEmployeeType(entity.EmployeeCode ?? 0, p.UserTypeId, p.UserId, hirarchyCode, otherSectionCode);
                    var otherUser = GetEmployeeByUserType(otherEmp, p.UserTypeId, p.UserId);
                    if (otherUser == null || otherUser.UserId == 0)
                    {
                        if (!p.Skippable)
                        {
                            throw new CustomException(
                                string.Format(Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, GetUserTypeName(p.UserTypeId)));
                        }
                        stepNumber++;
                    }
                    if (otherUser != null && otherUser.EmployeeCode == entity.EmployeeCode)
                    {
                        otherUser = null;
                        stepNumber++;
                    }

                    if (otherUser != null && otherUser.Active == 0)
                    {
                        if (!p.Skippable)
                        {
                            throw new CustomException(
                                string.Format(Resource.ValidationMessageRes.MsgUserNotActive, GetUserName(otherUser.UserId), GetUserTypeName(p.UserTypeId)));
                        }
                        otherUser = null;
                        stepNumber++;
                    }

                    if (otherUser != null)
                    {
                        // This branch runs only when the first approver was the requester, so the
                        // mail list is still empty. The first resolved later user then becomes
                        // step 1 with the employee turn, and a delegate is looked up for that
                        // user.
                        if (lstMailAddresses.Count == 0 && entityUser.EmployeeCode == entity.EmployeeCode)
                        {
                            var deleget2 = MapFromEmpDelegation(_unitOfWork.EmployeeDelegationRepo.GetDelegatorUserId(entity.CreationDate,
                          otherUser.EmployeeCode, (RequestType)entity.RequestTypeCode, fromEmpCode));
                            lstMailAddresses.Add(deleget2 ?? otherUser);
                            int UserdelegatCode = deleget2 == null ? otherUser.UserId : deleget2.UserId;
                            stepNumber = 1;
                            var userSingnature = new WfMasterRequestsSignature()
                            {
                                UserCode = UserdelegatCode,
                                StepNumber = stepNumber,
                                Approved = (int)SetSignatureStatus.Wait,
                                Turn = (int)ApproveSignatureTurnIndex.Employee,
                                MasterRequestCode = entity.MasterRequestCode,
                                UserTypeCode = p.UserTypeId,
                                IsRecommandOnly = p.IsRecommandOnly
                            };

                            // With IgnoreDuplicateUser set, a user already in the list is not
                            // added a second time.
                            if (!entityTrackResult.IgnoreDuplicateUser || !lstMasterRequestsSignature.Any(x => x.UserCode == otherUser.UserId))
                                lstMasterRequestsSignature.Add(userSingnature);
                        }
                        else if (!entityTrackResult.IgnoreDuplicateUser || !lstMasterRequestsSignature.Any(x => x.UserCode == otherUser.UserId))
                        {
                            // Step numbers follow the list size. Example: a step 1 signature
                            // exists and the next step resolves to a new user, so Count 1 gives
                            // step 2. A skipped step adds no row, so the next added user still
                            // gets Count plus 1.
                            stepNumber = lstMasterRequestsSignature.Count + 1;
                            var userSingnature = new WfMasterRequestsSignature()
                            {
                                UserCode = otherUser.UserId,
                                StepNumber = stepNumber,
                                Approved = (int)SetSignatureStatus.Wait,
                                Turn = (int)ApproveSignatureTurnIndex.Other,
                                MasterRequestCode = entity.MasterRequestCode,
                                UserTypeCode = p.UserTypeId,
                                IsRecommandOnly = p.IsRecommandOnly
                            };
                            lstMasterRequestsSignature.Add(userSingnature);
                        }
                    }
                    if (entityTrackResult.IgnoreDuplicateUser && otherUser != null && lstMasterRequestsSignature.Any(x => x.UserCode == otherUser.UserId))
                        stepNumber++;
                }
            }

            // Signatures are saved on the entity only when at least one was built. The same list
            // is both returned and passed out.
            if (lstMasterRequestsSignature.Any())
            {
                entity.WfMasterRequestsSignatures = lstMasterRequestsSignature;
                _unitOfWork.MasterRequestRepo.SaveRequestSignatures(entity);
            }
            return lstMailAddresses;
        }
    }
}
