namespace DAL.Workflow.Entities.InventoryRequests
{
    // The store-transaction data of a master request (table WF_StoreTransactionRequest).
    public class StoreTransactionRequest
    {
        public int MasterRequestCode { get; set; }
        // What is asked of the store.
        public string Description { get; set; }
        public WfMasterRequest MasterRequestCodeNavigation { get; set; }
    }
}
