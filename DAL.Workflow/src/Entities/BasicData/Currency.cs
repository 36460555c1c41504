/*
 * Lookup row of currencies: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Currency
    {
        public int CurrencyCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
