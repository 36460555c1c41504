namespace DAL.Workflow.Entities
{
    // The name of a signature's status (table WF_RequestStatus): pending, approved, refused, ...
    public class WfRequestStatus
    {
        public byte RequestStatusCode { get; set; }
        public string RequestStatusName { get; set; }
        public string RequestStatusNameEn { get; set; }
    }
}
