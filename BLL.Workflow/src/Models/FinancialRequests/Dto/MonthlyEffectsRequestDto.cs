namespace Models.Workflow.FinancialRequests.Dto
{
    // The monthly effects data of a master request.
    public class MonthlyEffectsRequestDto
    {
        public int MasterRequestCode { get; set; }
        public int MonthlyEffectTypeCode { get; set; }
    }
}
