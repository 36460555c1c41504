/*
 * A residency fee type keyed by TypeResidencyFeeCode, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class TypeResidencyFeesDto
    {
        public int TypeResidencyFeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
