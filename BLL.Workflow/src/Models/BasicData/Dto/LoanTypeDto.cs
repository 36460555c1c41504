/*
 * A loan type's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class LoanTypeDto
    {
        public int LoanTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
