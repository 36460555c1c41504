/*
 * Lookup row of bonus types: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class BonusType
    {
        public int BonusTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
