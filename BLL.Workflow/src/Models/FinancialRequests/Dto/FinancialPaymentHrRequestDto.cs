namespace Models.Workflow.FinancialRequests.Dto
{
    // The financial payment HR data of a master request.
    public class FinancialPaymentHrRequestDto
    {
        // The cost center whose hierarchy code the approvers are found by.
        public string CostCenterCode { get; set; }
    }
}
