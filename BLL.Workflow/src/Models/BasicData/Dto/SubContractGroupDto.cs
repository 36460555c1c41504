/*
 * A subcontract group's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class SubContractGroupDto
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
