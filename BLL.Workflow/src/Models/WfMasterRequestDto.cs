using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.InventoryRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    public class WfMasterRequestDto
    {
        // Null for a request not saved yet.
        public int? MasterRequestCode { get; set; }
        public string MasterRequestNo { get; set; }
        public int RequestTypeCode { get; set; }
        // 0: none chosen; the employee's track of the request type is taken.
        public int TrackCode { get; set; }
        // Null: the request is the acting user's own.
        public int? EmployeeCode { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        // Above 0: built on ParentRequestNavigation.
        public int MainType { get; set; }
        // Skips the overlap and pending-request checks.
        public bool IsApplyDuplicate { get; set; }
        // The employee's assignment (EmployeeAssignment.Serial) the request is made under.
        public int? AssignmentCode { get; set; }
        public WfMasterRequestDto ParentRequestNavigation { get; set; }
        public List<WfMasterRequestsFileDto> WfMasterRequestsFiles { get; set; }
        public List<WfMasterRequestsConditionDto> WfMasterRequestsConditionNaviagtions { get; set; }

        // The data of the request's own type.
        public StoreTransactionRequestDto StoreTransactionRequestNavigations { get; set; }
        public MonthlyEffectsRequestDto MonthlyEffectsRequestNavigations { get; set; }
        public ManpowerBudgetRequestDto WF_ManpowerBudgetRequestNavigations { get; set; }
        public FinancialPaymentHrRequestDto FinancialPaymentHrRequestNavigations { get; set; }
        public FinancialPaymentRequestDto FinancialPaymentRequestNavigations { get; set; }
        public TransferRequestDto TransferRequestNavigations { get; set; }
        public AssignmentRequestDto AssignmentRequestNavigations { get; set; }
        public ResidenceRequestDto ResidenceRequestNavigations { get; set; }
        public GeneralsRequestDto GeneralsRequestNavigations { get; set; }
    }
}
