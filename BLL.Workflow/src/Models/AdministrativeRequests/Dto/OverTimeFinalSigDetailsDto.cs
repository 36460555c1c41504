namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The final sign-off screen of a request: the request, the attendance window, the minutes
    // worked and suggested, and the factors.
    public class OverTimeFinalSigDetailsDto
    {
        public OverTimeRequestDto OverTimeRequest { get; set; }
        public EmployeeInfoOutPutDto EmployeeInfo { get; set; }
        public OverTimeRequestFinalSignatureDto OverTimeRequestFinalSignature { get; set; }
        public string OverTimeDependOnName { get; set; }
        public string OvertimeTypeName { get; set; }
        public string ShiftName { get; set; }
        public string ShiftFromTime { get; set; }
        public string ShiftToTime { get; set; }
        public string OverTimeFromAttandance { get; set; }
        public string OverTimeToAttandance { get; set; }
        // Minutes of the attendance window, and of its morning and evening parts (requested
        // and attended) for the combined type.
        public double OverMinutes { get; set; }
        public double OverMinutesMorning { get; set; }
        public double OverMinutesEvening { get; set; }
        public double AttandanceOverMinutesMorning { get; set; }
        public double AttandanceOverMinutesEvening { get; set; }
        // Why the dependence (vacation or permission) was not found, else null.
        public string MsgOverTimeDependOn { get; set; }
        public string DependOnTimeFrom { get; set; }
        public string DependOnTimeTo { get; set; }
        public bool SignatureApprovedCommentMandatory { get; set; }
        public string ErrorMessage { get; set; }
        public bool CantEdit { get; set; }
        public double Factor { get; set; }
        public double FactorMorning { get; set; }
        public double FactorEvening { get; set; }
        // Vacation days the overtime is worth when it goes to the balance.
        public double BalanceDueDay { get; set; }
    }
}
