namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The residence data of a master request.
    public class ResidenceRequestDto
    {
        public int ResidenceTypeCode { get; set; }
    }
}
