namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The general request data of a master request.
    public class GeneralsRequestDto
    {
        public int GeneralRequestTypeCode { get; set; }
    }
}
