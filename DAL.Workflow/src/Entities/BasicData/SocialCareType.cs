/*
 * Social care type lookup row with names and optional BandCode and CalculateNumber values.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class SocialCareType
    {
        public int SocialCareTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? BandCode { get; set; }
        public int? CalculateNumber { get; set; }
    }
}
