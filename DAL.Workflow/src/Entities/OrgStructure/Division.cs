/*
 * Division row: DivisionCode with Name and ArabicName.
 */
namespace DAL.Workflow.Entities.OrgStructure
{
    public class Division
    {
        public string DivisionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }
}
