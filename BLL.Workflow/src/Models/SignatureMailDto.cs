namespace Models.Workflow
{
    // What the mails of one signature step need.
    public class SignatureMailDto
    {
        public int? EmployeeId { get; set; }
        public int RequestCreatedBy { get; set; }
        // The user a sent-back request returns to, 0 when none.
        public int NextUserTrackCode { get; set; }
        // The signing user.
        public int UserId { get; set; }
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public int RequestTypeId { get; set; }
        // The step's result (a value of ApproveResultEnum).
        public int Approved { get; set; }
        // The request's final result once its track is done, 0 while pending.
        public int DepartmentApproval { get; set; }
        public bool IsHaveFinal { get; set; }
        public EmailTemplateDto emailTemplate { get; set; }
        public EmailTemplateDto emailTemplateAfterTrack { get; set; }
        public EmailTemplateDto sendingEmailTemplate { get; set; }
    }
}
