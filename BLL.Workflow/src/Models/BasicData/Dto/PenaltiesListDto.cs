/*
 * A penalty entry keyed by PenaltyCode, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class PenaltiesListDto
    {
        public int PenaltyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
