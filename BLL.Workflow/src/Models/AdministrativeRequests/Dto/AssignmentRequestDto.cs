namespace Models.Workflow.AdministrativeRequests.Dto
{
    // The assignment data of a master request.
    public class AssignmentRequestDto
    {
        // The section the employee is assigned to; its approvers sign the request.
        public string SectionCode { get; set; }
    }
}
