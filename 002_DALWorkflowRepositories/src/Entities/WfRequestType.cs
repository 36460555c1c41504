namespace DAL.Workflow.Entities
{
    // A request type of the workflow (table WF_RequestType).
    public class WfRequestType
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
        // The request type is offered in the mobile app.
        public bool IsMobile { get; set; }
        // Requests of this type are stored as master requests (WF_MasterRequests).
        public bool? IsMasterRequest { get; set; }
        // The print form the request type uses.
        public int? RequestTypePrint { get; set; }
    }
}
