namespace Models.Workflow.RecruitRequests.Dto
{
    // The manpower budget data of a master request.
    public class ManpowerBudgetRequestDto
    {
        public int MasterRequestCode { get; set; }
        // The section's manager approves the request first.
        public bool ApproveSectionManager { get; set; }
        public string SectionCode { get; set; }
    }
}
