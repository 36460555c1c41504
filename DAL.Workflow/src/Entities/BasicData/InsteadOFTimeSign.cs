/*
 * Lookup row of InsteadOFTimeSign values: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class InsteadOFTimeSign
    {
        public int InsteadOFTimeSignCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
