/*
 * A position lookup whose code is a string, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class PositionDto
    {
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
