/*
 * An air ticket condition lookup entry: its code, a name and an Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class AirTicketConditionDto
    {
        public int AirTicketConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
