using System.Collections.Generic;
namespace DAL.Workflow.Entities
{
    // An approval track (table WF_Track): the chain of signatures a request type goes through.
    public class WfTrack
    {
        public int TrackId { get; set; }
        public string TrackName { get; set; }
        public string TrackNameEn { get; set; }
        public int RequestTypeId { get; set; }
        // The track that requests over the position's budget take.
        public bool IsOverloadBudget { get; set; }
        // Set on a vacation track: the vacation type whose requests take it.
        public int? VacationTypeCode { get; set; }
        // Comma-separated user types (e.g. "3,5") mailed once the track is done.
        public string SendEmailAfterTrackToUserTypes { get; set; }
        // A missing after-track recipient is skipped instead of refusing the signature.
        public bool SkippSendEmailAfterTrack { get; set; }
        // A fixed address mailed once the track is approved.
        public string SendEmailAfterTrack { get; set; }
        // The mail templates (EmailTemplateCode) sent to the after-track user types once the
        // track is approved or refused.
        public int? EmailUserTypeAfterTrackTemplateCode { get; set; }
        public int? EmailUserTypeRefusedAfterTrackTemplateCode { get; set; }
        // A user already in a request's chain is not added again for a later step.
        public bool IgnoreDuplicateUser { get; set; }
        // Set on a monthly effects track: the effect type whose requests take it.
        public int? MonthlyEffectTypeCode { get; set; }
        // Set on a residence, general-request or financial-payment track: the type (of that
        // request type) whose requests take it.
        public int? OtherTypeCode { get; set; }
        public ICollection<WfTrackDetail> WfTrackDetails { get; set; }
    }
}
