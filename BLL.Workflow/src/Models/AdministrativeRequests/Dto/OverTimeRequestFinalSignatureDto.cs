using System;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    // A final sign-off step of an overtime request, and what its signer sends with it.
    public class OverTimeRequestFinalSignatureDto
    {
        public long OverTimeRequestFinalSignatureId { get; set; }
        public long OverTimeRequestId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
        public int StepNumber { get; set; }
        public byte Approved { get; set; }
        public string SignatureComment { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureTime { get; set; }
        public string SignatureDateHijri { get; set; }
        public double? ActualMinutes { get; set; }
        public double? ActualMinutesMorning { get; set; }
        public double? ActualMinutesEvening { get; set; }
        // Sent by the signer: the type and attendance window computed for the request, its
        // cost center and effect.
        public int OvertimeTypeCode { get; set; }
        public string OverTimeFromAttandance { get; set; }
        public string OverTimeToAttandance { get; set; }
        public string CostCenter { get; set; }
        public int? OvertimeEffectCode { get; set; }
        // Saved from the sign-off list: the minutes are computed again before saving.
        public bool FromSaveIndex { get; set; }
        // The signer's user name and name, for showing.
        public string UserName { get; set; }
        public SecurityUserDto UserCodeNavigation { get; set; }
    }
}
