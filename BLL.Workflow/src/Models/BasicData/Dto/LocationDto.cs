/*
 * A location as a byte code, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class LocationDto
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
