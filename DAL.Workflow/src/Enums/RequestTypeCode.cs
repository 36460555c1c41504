namespace DAL.Workflow.Enums
{
    /// <summary>
    /// Request types (RequestTypeId of WF_RequestType) whose pending signatures are counted for
    /// notifications. The codes follow the request types of the workflow's "all common" lookups.
    /// </summary>
    public enum RequestTypeCode
    {
        Permissions = 2,
        OverTime = 3,
        AirTicket = 4,
        FingerPrint = 6,
        Resignation = 7,
        Disclaimer = 8,
        Loan = 9,
        Promotion = 10,
        CombinedVacations = 11,
        Penalty = 13,
        NewEmployees = 14,
        FinalOverTime = 20,
        CompensationDayOf = 21,
        FinalCompensationDayOf = 22
    }
}
