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
        // Steps of this type send notification mails.
        public bool SendEmailNotification { get; set; }
        // Steps of this type also send their mails' message as WhatsApp.
        public bool AsyncWhatsAppMessage { get; set; }
        // Area, controller and action of the signing page that mails link to.
        public string NotifSignCountArea { get; set; }
        public string NotifSignCountController { get; set; }
        public string NotifSignCountAction { get; set; }
        // A refusal (approval) must carry a comment.
        public bool SignatureRefusedComentMandatory { get; set; }
        public bool SignatureApprovedComentMandatory { get; set; }
        // 1: signers are shown by their user names rather than their employees' names.
        public byte DisplayUserName { get; set; }
        // How many days before (after) today a request date may lie; null: no limit.
        public int? AllowedDaysBefore { get; set; }
        public int? AllowedDaysAfter { get; set; }
    }
}
