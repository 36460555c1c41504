namespace DAL.Workflow.Entities.FinancialRequests
{
    // An air ticket the employee has used from the balance of a year and month.
    public class SaveAirTicket
    {
        public int SaveAirTicketCode { get; set; }
        public int EmployeeCode { get; set; }
        public int BalanceYear { get; set; }
        public byte BalanceMonth { get; set; }
    }
}
