/*
 * A marital status keyed by MaritalCode, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class MaritalStatusDto
    {
        public int MaritalCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
