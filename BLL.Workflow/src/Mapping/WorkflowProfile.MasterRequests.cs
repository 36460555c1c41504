/*
 * Registers the AutoMapper maps between master-request and store-transaction entities and their
 * DTOs for WorkflowProfile. The DTO-to-entity maps skip the navigation properties, so a mapped
 * entity carries no parent request and no back-reference taken from the caller.
 */
using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.InventoryRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Models.Workflow;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.InventoryRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SST.ExtensionMethods.Paging;

namespace BLL.Workflow.Mapping
{
    public partial class WorkflowProfile
    {
        // Maps of master and store-transaction requests.
        private void CreateMasterRequestMaps()
        {
            // A request is saved with the rows of its own type; its parent is not taken from the
            // caller.
            CreateMap<WfMasterRequestDto, WfMasterRequest>()
                .ForMember(d => d.ParentRequestNavigation, o => o.Ignore());
            CreateMap<WfMasterRequest, WfMasterRequestDto>();
            CreateMap<WfMasterRequest, WfStoreTransactionRequestOutPutDto>();
            CreateMap<WfMasterRequestsSignature, WfMasterRequestsSignatureDto>();
            // ReverseMap adds the entity-to-DTO map as well, so files and conditions map in both
            // directions by matching member names.
            CreateMap<WfMasterRequestsFileDto, WfMasterRequestsFile>().ReverseMap();
            CreateMap<WfMasterRequestsConditionDto, WfMasterRequestsCondition>().ReverseMap();
            // The store-transaction row's back-reference would only repeat its request.
            CreateMap<StoreTransactionRequestDto, StoreTransactionRequest>()
                .ForMember(d => d.MasterRequestCodeNavigation, o => o.Ignore());
            // Read-back ignores the reference as well, so the DTO does not carry its request a
            // second time.
            CreateMap<StoreTransactionRequest, StoreTransactionRequestDto>()
                .ForMember(d => d.MasterRequestCodeNavigation, o => o.Ignore());
            CreateMap<MonthlyEffectsRequestDto, MonthlyEffectsRequest>().ReverseMap();
            CreateMap<ManpowerBudgetRequestDto, ManpowerBudgetRequest>().ReverseMap();
            // An open generic map: a paged result of entities maps to a paged result of DTOs
            // through the element maps above.
            CreateMap(typeof(PagingResult<>), typeof(PagingResult<>));
        }
    }
}
