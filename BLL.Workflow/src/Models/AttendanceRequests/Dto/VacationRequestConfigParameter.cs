namespace Models.Workflow.AttendanceRequests.Dto
{
    // The vacation settings read from ConfigParameter, converted to their types.
    public class VacationRequestConfigParameter
    {
        public bool WFWorkByVacationTracks { get; set; }
        public bool WFAllowMultipleVacationRequest { get; set; }
        public bool VacCheckCalculationWays { get; set; }
        public bool WFReplacementApprove { get; set; }
        public bool VacOverlappingVacation { get; set; }
        public int VacBalanceCalcPeriod { get; set; }
    }
}
