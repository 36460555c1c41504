namespace DAL.Workflow.Entities
{
    // A step of an approval track (table WF_TrackDetails): who signs at that point of the chain.
    public class WfTrackDetail
    {
        public int TrackDetailId { get; set; }
        public int TrackId { get; set; }
        public int StepNumber { get; set; }
        // The user type that signs (UserType table); 1, the employee, is the requester's own step.
        public int UserTypeId { get; set; }
        // A fixed user who signs this step, whatever the user type.
        public int? UserId { get; set; }
        // A missing or inactive signer leaves the step out instead of refusing the request.
        public bool Skippable { get; set; }
        // The signer only recommends.
        public bool IsRecommandOnly { get; set; }
    }
}
