namespace DAL.Workflow.Entities.BasicData
{
    public class FinancialPaymentType
    {
        public int FinancialPaymentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // The request the type is offered on: 1 = financial payment request, 2 = HR financial payment request.
        public byte? RelatedRequest { get; set; }
    }
}
