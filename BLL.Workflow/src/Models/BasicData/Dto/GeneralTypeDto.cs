/*
 * A general type's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class GeneralTypeDto
    {
        public int GeneralTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
