/*
 * A currency lookup entry holding its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class CurrencyDto
    {
        public int CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
