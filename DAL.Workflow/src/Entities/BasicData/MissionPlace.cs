/*
 * Mission place lookup row; MissionPlaceLevel pairs these codes with levels.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class MissionPlace
    {
        public int MissionPlaceCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
