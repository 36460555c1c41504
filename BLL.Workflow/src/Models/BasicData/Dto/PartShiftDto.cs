/*
 * A part shift's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class PartShiftDto
    {
        public int PartShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
