/*
 * Residency fee type lookup row with names and a nullable IsActive flag.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class TypeResidencyFee
    {
        public int TypeResidencyFeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool? IsActive { get; set; }
    }
}
