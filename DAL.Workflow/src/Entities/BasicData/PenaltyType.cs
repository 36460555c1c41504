/*
 * Penalty type lookup row with names and an optional PenaltyCategoryCode.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class PenaltyType
    {
        public int PenaltyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? PenaltyCategoryCode { get; set; }
    }
}
