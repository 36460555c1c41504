/*
 * A salary band with its code and English and Arabic names, plus the IsEffect and OutofTotal
 * flags.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class SalaryItemDetailDto
    {
        public int BandCode { get; set; }
        public string BandNameAr { get; set; }
        public string BandNameEn { get; set; }
        public bool IsEffect { get; set; }
        public bool? OutofTotal { get; set; }
    }
}
