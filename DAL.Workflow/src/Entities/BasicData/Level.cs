/*
 * Level lookup row; Employee.LevelCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Level
    {
        public int LevelCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
