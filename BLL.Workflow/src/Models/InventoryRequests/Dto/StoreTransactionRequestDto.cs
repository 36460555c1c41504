namespace Models.Workflow.InventoryRequests.Dto
{
    // The store-transaction data of a master request.
    public class StoreTransactionRequestDto
    {
        public int MasterRequestCode { get; set; }
        // What is asked of the store.
        public string Description { get; set; }
        // The master request the data belongs to; not mapped (it would repeat the request).
        public WfMasterRequestDto MasterRequestCodeNavigation { get; set; }
    }
}
