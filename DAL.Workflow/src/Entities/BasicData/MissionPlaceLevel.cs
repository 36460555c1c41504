namespace DAL.Workflow.Entities.BasicData
{
    public class MissionPlaceLevel
    {
        // The mission places allowed for a level.
        public int MissionPlaceCode { get; set; }
        public int LevelCode { get; set; }
    }
}
