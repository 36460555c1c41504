namespace BLL.Workflow
{
    /// <summary>
    /// Request types, by their RequestTypeId in WF_RequestType (codes as in LookupResources.GetRequestType
    /// where they are listed there). In BLL.Workflow so that every app service reaches it, as
    /// MasterRequestsAppService does without a using of BLL.Workflow.Helper.
    /// </summary>
    public enum RequestType
    {
        OverTimeRequest = 3,
        GeneralsRequest = 19,
        MonthlyEffects = 27,
        ManpowerBudget = 28,
        Residence = 29,
        FinancialPayment = 30,
        Academic = 33,
        DevelopmentRequest = 34,
        ContractRenewal = 60
    }
}
