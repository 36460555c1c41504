namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The overtime type of a time window and its pay factor.
    public class OverTimeFactorDto
    {
        public int? OvertimeTypeCode { get; set; }
        public double Factor { get; set; }
    }
}
