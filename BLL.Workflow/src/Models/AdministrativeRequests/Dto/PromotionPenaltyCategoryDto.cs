/*
 * A penalty category with its code and name, and a count of its penalties.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class PromotionPenaltyCategoryDto
    {
        public int PenaltyCategoryCode { get; set; }
        public string PenaltyCategoryName { get; set; }
        public int PenaltiesCount { get; set; }
    }
}
