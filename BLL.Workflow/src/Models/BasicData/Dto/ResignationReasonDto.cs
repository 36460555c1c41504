/*
 * A resignation reason's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class ResignationReasonDto
    {
        public int ResignationReasonCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
