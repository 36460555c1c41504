namespace Models.Workflow.FinancialRequests.Dto
{
    // The financial payment data of a master request.
    public class FinancialPaymentRequestDto
    {
        public int FinancialPaymentTypeCode { get; set; }
    }
}
