namespace DAL.Workflow.Entities.RecruitRequests
{
    // The manpower budget data of a master request (table WF_ManpowerBudgetRequest).
    public class ManpowerBudgetRequest
    {
        public int MasterRequestCode { get; set; }
        // The section's manager approves the request first.
        public bool ApproveSectionManager { get; set; }
        public string SectionCode { get; set; }
    }
}
