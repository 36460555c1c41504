/*
 * Bank lookup row; Employee.BankCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Bank
    {
        public int BankCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
