using System;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A signer's step on a request (table WF_OverTimeRequestFinalSignature).
    public class OverTimeRequestFinalSignature : IRequestSignature
    {
        public long OverTimeRequestFinalSignatureId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
        public long OverTimeRequestId { get; set; }
        public OverTimeRequest OverTimeRequestCodeNavigation { get; set; }
        public int StepNumber { get; set; }
        // The signature's status (WF_RequestStatus code).
        public byte Approved { get; set; }
        public WfRequestStatus WfRequestStatus { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureDateHijri { get; set; }
        // The overtime minutes the signer accepted (morning and evening parts for the combined type).
        public double? ActualMinutes { get; set; }
        public double? ActualMinutesMorning { get; set; }
        public double? ActualMinutesEvening { get; set; }
        public SecurityUser UserCodeNavigation { get; set; }
    }
}
