/*
 * A bank lookup entry holding its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class BankDto
    {
        public int BankCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
