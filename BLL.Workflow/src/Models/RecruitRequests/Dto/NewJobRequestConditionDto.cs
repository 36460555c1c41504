/*
 * One condition of a new job request: whether it is selected, its code and name, its master
 * request and an optional category.
 */
namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewJobRequestConditionDto
    {
        public bool IsSelected { get; set; }
        public int ConditionCode { get; set; }
        public string ConditionName { get; set; }
        public int MasterRequestCode { get; set; }
        public int? ConditionCategoryCode { get; set; }
        public string ConditionCategoryName { get; set; }
    }
}
