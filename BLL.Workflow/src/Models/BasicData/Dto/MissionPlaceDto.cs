/*
 * A mission place's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class MissionPlaceDto
    {
        public int MissionPlaceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
