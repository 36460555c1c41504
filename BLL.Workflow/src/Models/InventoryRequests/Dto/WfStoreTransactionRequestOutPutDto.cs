using System.Collections.Generic;

namespace Models.Workflow.InventoryRequests.Dto
{
    // A store-transaction request as the listing and details show it.
    public class WfStoreTransactionRequestOutPutDto
    {
        public int? MasterRequestCode { get; set; }
        // Above 0: built on ParentRequestNavigation, whose store-transaction data it shows.
        public int MainType { get; set; }
        public int CreatedBy { get; set; }
        public StoreTransactionRequestDto StoreTransactionRequestNavigations { get; set; }
        public WfStoreTransactionRequestOutPutDto ParentRequestNavigation { get; set; }
        public List<WfMasterRequestsSignatureDto> WfMasterRequestsSignatures { get; set; }
        public EmployeeInfoOutPutDto EmployeeInfo { get; set; }
        // A signer approved or refused the request.
        public bool HaveAnyApproval { get; set; }
        public bool TrackCanceledExist { get; set; }
        // The searching user created the request.
        public bool IsEdit { get; set; }
    }
}
