/*
 * Transfer request row keyed by TransferRequestId, with an optional byte LocationCode.
 */
namespace DAL.Workflow.Entities.AdministrativeRequests
{
    public class WF_TransferRequest
    {
        public long TransferRequestId { get; set; }
        public byte? LocationCode { get; set; }
    }
}
