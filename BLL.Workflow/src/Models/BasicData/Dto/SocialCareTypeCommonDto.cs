/*
 * A social care type with English and Arabic names, plus an optional BandCode and CalculateNumber,
 * either of which may be null.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class SocialCareTypeCommonDto
    {
        public int SocialCareTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? BandCode { get; set; }
        public int? CalculateNumber { get; set; }
    }
}
