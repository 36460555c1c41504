/*
 * A financial payment type lookup entry: its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class FinancialPaymentTypeDto
    {
        public int FinancialPaymentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
