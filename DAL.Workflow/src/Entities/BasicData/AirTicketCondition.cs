/*
 * Lookup row of air ticket conditions: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class AirTicketCondition
    {
        public int AirTicketConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
