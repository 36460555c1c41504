namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The transfer data of a master request.
    public class TransferRequestDto
    {
        // The section the employee moves to; its approvers sign the request.
        public string NewSectionCode { get; set; }
    }
}
