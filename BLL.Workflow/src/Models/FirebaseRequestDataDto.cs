namespace Models.Workflow
{
    // Request data carried (as JSON) with a push notification.
    public class FirebaseRequestDataDto
    {
        public long RequestId { get; set; }
        public long SignatureId { get; set; }
        public int StepNumber { get; set; }
        public byte RequestStatus { get; set; }
        public int RequestType { get; set; }
    }
}
