/*
 * A lookup entry keyed by band code, used as the band salary list.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class BasisDto
    {
        public int BandCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
