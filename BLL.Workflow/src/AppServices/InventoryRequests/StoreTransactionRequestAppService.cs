/*
 * Application service for store-transaction requests, layered on the master-request base service.
 * Reads load entities through the unit of work's repositories, map them with AutoMapper into
 * output DTOs, then reshape them: when MainType is above zero, the store-transaction details are
 * moved from the parent request onto the DTO itself and the parent link is cleared. Saves go
 * through SaveChangeStoreTransactionRequest, which picks Edit or Add. Each of those lets the base
 * service build the master entity, passes its store-transaction row to the repository, then
 * commits once. LogData is copied onto the unit of work before removing or saving.
 */
#region

using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.InventoryRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.InventoryRequests.Dto;
using Models.Workflow.Resource;
using SST.ExtensionMethods.Paging;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using SST.ExtensionMethods;
using ApplicationContext = DAL.Workflow.ApplicationContext;

#endregion

namespace BLL.Workflow.AppServices.InventoryRequests
{
    /// <summary>
    /// Keeps its own references to the same unit of work and mapper it passes to the base
    /// constructor, so base and derived steps share one unit of work and one Commit.
    /// </summary>
    public class StoreTransactionRequestAppService : MasterRequestsAppService, IStoreTransactionRequestAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;

        public StoreTransactionRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        #region Get

        public async Task<PagingResult<WfStoreTransactionRequestOutPutDto>> GetAll(RequestSearchDto search)
        {
            // Overwrites any request type the caller set with 24, so this list only returns that
            // type; the change also stays on the caller's search object.
            search.SrchRequestType = 24;
            var storeTransactionRequestSearchModel = _mapper.Map<RequestSearchModel>(search);
            var pagingResult = _unitOfWork.StoreTransactionRequestRepo.GetAll(storeTransactionRequestSearchModel);
            // An empty page is reported as NotExistException, not as an empty result, so callers
            // must catch it to handle no matches.
            if (pagingResult.Count == 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            var result = _mapper.Map<PagingResult<WfStoreTransactionRequestOutPutDto>>(pagingResult);
            UpdateSearchCancelRequestBusiness(search, result);
            return result;
        }

        /// <summary>
        /// Reshapes each listed item in place. Items with MainType above zero get the parent's
        /// details moved onto them. Every other item costs two extra repository calls (signatures
        /// and canceled-track check), so the work grows with page size.
        /// </summary>
        private void UpdateSearchCancelRequestBusiness(RequestSearchDto search, PagingResult<WfStoreTransactionRequestOutPutDto> pagingResult)
        {
            if (pagingResult != null && pagingResult.Items != null)
            {
                pagingResult.Items.ForEach(p =>
                {
                    if (p.MainType > 0)
                    {
                        // Requires ParentRequestNavigation and its details to be non-null whenever
                        // MainType is above zero, otherwise this dereference throws. The details'
                        // link back to the master request is cleared before they are moved.
                        p.ParentRequestNavigation.StoreTransactionRequestNavigations
                            .MasterRequestCodeNavigation = null;
                        p.StoreTransactionRequestNavigations = p.ParentRequestNavigation.StoreTransactionRequestNavigations;
                        p.ParentRequestNavigation = null;
                    }
                    else
                    {
                        // A null MasterRequestCode becomes 0 here. Only signatures marked approved
                        // or refused count, so an item whose signatures are all still pending gets
                        // false.
                        p.HaveAnyApproval = _unitOfWork.MasterRequestRepo.GetMasterRequestsSignatures(p.MasterRequestCode.GetValueOrDefault()).Any(s => s.Approved == (int?)SetSignatureStatus.Approve || s.Approved == (int?)SetSignatureStatus.Refused);
                        p.TrackCanceledExist = _unitOfWork.MasterRequestRepo.TrackCanceledExist(p.MasterRequestCode.GetValueOrDefault());
                        // IsEdit is only ever set to true, never reset. For example, CreatedBy 5
                        // and SrchUserId 5 gives true. The null check stops a request with null
                        // CreatedBy from matching a search that has no user id, since null equals
                        // null.
                        if (p.CreatedBy == search.SrchUserId && search.SrchUserId != null)
                            p.IsEdit = true;
                    }
                });
            }

        }

        // Get By Id For Return Back
        public async Task<WfStoreTransactionRequestOutPutDto> GetById(int id)
        {
            var storeTransactionRequest = _unitOfWork.StoreTransactionRequestRepo.GetById(id);
            if (storeTransactionRequest == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var model = _mapper.Map<WfStoreTransactionRequestOutPutDto>(storeTransactionRequest);
            // Moves the details up from the parent just as the list does, but leaves the details'
            // MasterRequestCodeNavigation as mapped.
            if (model != null && model.MainType > 0)
            {
                model.StoreTransactionRequestNavigations =
                    model.ParentRequestNavigation.StoreTransactionRequestNavigations;
                model.ParentRequestNavigation = null;
            }

            return model;
        }

        public async Task<WfStoreTransactionRequestOutPutDto> GetDetails(int id)
        {
            var storeTransactionRequest = _unitOfWork.StoreTransactionRequestRepo.GetDetails(id);
            if (storeTransactionRequest == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var masterRequest = _mapper.Map<WfStoreTransactionRequestOutPutDto>(storeTransactionRequest);
            // Signature user-type codes (null becomes 0) are loaded in a single repository call,
            // then matched per signature below.
            var userTypeCodes = masterRequest.WfMasterRequestsSignatures.Select(p => p.UserTypeCode.GetValueOrDefault()).ToList();
            var userTypes = _unitOfWork.SecurityUserRepo.GetUserTypesByIdsList(userTypeCodes);
            foreach (var item in masterRequest.WfMasterRequestsSignatures)
            {
                // Picks ArabicName when the current language is Arabic, otherwise Name. A code
                // with no loaded user type gets a null name.
                item.UserTypeName = userTypes.Where(p => p.UserTypeCode == item.UserTypeCode).Select(p =>
                    ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? p.ArabicName : p.Name).FirstOrDefault();
            }
            
            if (storeTransactionRequest != null)
            {

                // Employee info is fetched by the request's EmployeeCode (null becomes 0) in the
                // current language, then mapped and attached to the DTO.
                var employeeInfo = _unitOfWork.EmployeeRepo.GetEmployeeInfo(storeTransactionRequest.EmployeeCode.GetValueOrDefault(),
                    ApplicationContext.AppConfiguration.CurrentLanguage, 0);
                var employeeInfoDto = _mapper.Map<EmployeeInfoOutPutDto>(employeeInfo);
                masterRequest.EmployeeInfo = employeeInfoDto;
            }

            // Applies the same parent-to-details move and back-link clearing used by the list, for
            // single-request detail views.
            UpdateCancelRequestBusiness(masterRequest);
            return masterRequest;
        }

        private void UpdateCancelRequestBusiness(WfStoreTransactionRequestOutPutDto masterRequestDto)
        {
            if (masterRequestDto != null && masterRequestDto.MainType > 0)
            {
                masterRequestDto.ParentRequestNavigation.StoreTransactionRequestNavigations
                    .MasterRequestCodeNavigation = null;
                masterRequestDto.StoreTransactionRequestNavigations =
                    masterRequestDto.ParentRequestNavigation.StoreTransactionRequestNavigations;
                masterRequestDto.ParentRequestNavigation = null;
            }
        }

        // Get Employee Track
        public WfTrackDto GetEmployeeTrack(int employeeId, int requestTypeId)
        {
            var track = _unitOfWork.WfCommenRepo.GetEmployeeTrack(employeeId, requestTypeId, false);
            var result = _mapper.Map<WfTrackDto>(track);
            // The check runs on the mapped result, so a missing track from the repository surfaces
            // here as NotExistException.
            if (result == null)
                throw new NotExistException(WorkflowCommonRes.MsgEmployeeTrackNotExist);
            return result;
        }

        #endregion Get

        public WfMasterRequestDto GetWithOutSigById(int id)
        {
            var storeTransactionRequest = _unitOfWork.StoreTransactionRequestRepo.GetWithOutSigById(id);
            if (storeTransactionRequest == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            var model = _mapper.Map<WfMasterRequestDto>(storeTransactionRequest);
            // Same reshaping as GetById, but the result is mapped to the base master-request DTO.
            if (model != null && model.MainType > 0)
            {
                model.StoreTransactionRequestNavigations = model.ParentRequestNavigation.StoreTransactionRequestNavigations;
                model.ParentRequestNavigation = null;
            }
            return model;
        }

        public async Task<int> Remove(int id, int actionBy)
        {
            _unitOfWork.LogData = LogData;
            var entity = _unitOfWork.StoreTransactionRequestRepo.GetById(id);
            if (entity == null) throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);
            // The store-transaction row is deleted only when MainType is 0. For other types only
            // the base removal runs. Both changes are saved by the single Commit, whose result is
            // returned.
            if (entity.MainType == 0)
            {
                _unitOfWork.StoreTransactionRequestRepo.Remove(entity);
            }

            await base.Remove(entity, actionBy);
            return _unitOfWork.Commit();
        }

        #region
        public async Task SaveStoreTransactionRequest(WfMasterRequestDto masterRequestDto, long id = 0)
        {
            // LogData must be on the unit of work before the base service and Commit run inside
            // the save.
            _unitOfWork.LogData = LogData;
            List<EmployeeDto> lstMailAddresses = new List<EmployeeDto>();
            SaveChangeStoreTransactionRequest(masterRequestDto, out lstMailAddresses);
        }

        private int Edit(WfMasterRequestDto model, out List<EmployeeDto> lstMailAddresses)
        {
            #region Set Model Data
            // Replaces the true set by SaveChangeStoreTransactionRequest with the configured
            // value, so the configuration decides duplicate handling on edit.
            model.IsApplyDuplicate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AcademicAwardReqIsApplyDuplicate));
            var masterRequestEntity = base.Edit(model, out lstMailAddresses, false);
            // Points the store-transaction row at the edited master request. A null code would
            // become 0.
            masterRequestEntity.StoreTransactionRequestNavigations.MasterRequestCode = model.MasterRequestCode.GetValueOrDefault();
            _unitOfWork.StoreTransactionRequestRepo.Edit(masterRequestEntity.StoreTransactionRequestNavigations);
            // Commit runs after the store-transaction row is passed to the repository's Edit, so
            // the master request and its store-transaction row are saved in one call.
            int result = _unitOfWork.Commit();
            #endregion Model Data

            return result;
        }

        private int Add(WfMasterRequestDto model, out List<EmployeeDto> lstMailAddresses)
        {
            #region Set Model Data
            // As in Edit, the configured value overrides the true set by the caller.
            model.IsApplyDuplicate = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AcademicAwardReqIsApplyDuplicate));
            var masterRequestEntity = base.Add(model, out lstMailAddresses, false);

            // The row comes from the master entity built by the base Add, and is queued so Commit
            // saves both together.
            _unitOfWork.StoreTransactionRequestRepo.Add(masterRequestEntity.StoreTransactionRequestNavigations);
            
            int result = _unitOfWork.Commit();

            // Read after Commit and copied onto the model, so the caller's DTO carries the saved
            // request's code.
            model.MasterRequestCode = masterRequestEntity.MasterRequestCode;
            #endregion Model Data
            
            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A non-null MasterRequestCode means edit, null means add. Any exception from either path
        /// is rethrown as CustomException carrying only the original message.
        /// </summary>
        private int SaveChangeStoreTransactionRequest(WfMasterRequestDto model, out List<EmployeeDto> lstMailAddresses)
        {
            var result = 0;
            #region None Transactions Methods

            try
            {
                model.IsApplyDuplicate = true;

                #region Edit
                if (model.MasterRequestCode != null)
                {
                    result = Edit(model, out lstMailAddresses);
                }
                #endregion Edit

                #region Add
                else
                {
                    result = Add(model, out lstMailAddresses);
                }
                #endregion Add
            }
            catch (Exception ex)
            {
                throw new CustomException(ex.Message);
            }
            #endregion None Transactions Methods
            
            return result;
        }

        #endregion
    }
}
