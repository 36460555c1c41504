/*
 * A general request type's code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class GeneralRequestTypeDto
    {
        public int GeneralRequestTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
