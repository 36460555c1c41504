using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.InventoryRequests;
using DAL.Workflow.Entities.RecruitRequests;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities
{
    // A request stored in the shared master request table (WF_MasterRequests).
    public class WfMasterRequest
    {
        public int MasterRequestCode { get; set; }
        public string MasterRequestNo { get; set; }
        public int RequestTypeCode { get; set; }
        public ICollection<WfMasterRequestsSignature> WfMasterRequestsSignatures { get; set; }
        public int TrackCode { get; set; }
        // Null: the request is its creator's own.
        public int? EmployeeCode { get; set; }
        public DateTime? RequestDate { get; set; }
        public string RequestDateHijri { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationDateHijri { get; set; }
        public int CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationDateHijri { get; set; }
        public int? ModifiedBy { get; set; }
        // 0 (MasterRequestType.MainRequest): a request of its own; above 0: built on the parent request.
        public int MainType { get; set; }
        public int? ParentRequestCode { get; set; }
        public WfMasterRequest ParentRequestNavigation { get; set; }
        public ICollection<WfMasterRequestsFile> WfMasterRequestsFiles { get; set; }
        public ICollection<WfMasterRequestsCondition> WfMasterRequestsConditionNaviagtions { get; set; }
        // The data of the request's own type (one row, keyed by MasterRequestCode).
        public StoreTransactionRequest StoreTransactionRequestNavigations { get; set; }
        public MonthlyEffectsRequest MonthlyEffectsRequestNavigations { get; set; }
        public ManpowerBudgetRequest WF_ManpowerBudgetRequestNavigations { get; set; }
    }
}
