/*
 * An air ticket record: its code, the employee, and a balance year with a byte balance month.
 */
namespace Models.Workflow.FinancialRequests.Dto
{
    public class SaveAirTicketDto
    {
        public int SaveAirTicketCode { get; set; }
        public int EmployeeCode { get; set; }
        public int BalanceYear { get; set; }
        public byte BalanceMonth { get; set; }
    }
}
