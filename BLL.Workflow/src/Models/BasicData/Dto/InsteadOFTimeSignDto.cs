/*
 * An InsteadOFTimeSign lookup entry: an int code plus English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class InsteadOFTimeSignDto
    {
        public int InsteadOFTimeSignCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
