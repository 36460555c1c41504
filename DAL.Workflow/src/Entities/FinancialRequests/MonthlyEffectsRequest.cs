namespace DAL.Workflow.Entities.FinancialRequests
{
    // The monthly effects data of a master request (table WF_MonthlyEffectsRequest).
    public class MonthlyEffectsRequest
    {
        public int MasterRequestCode { get; set; }
        public int MonthlyEffectTypeCode { get; set; }
    }
}
