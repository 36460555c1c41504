/*
 * Lookup row of directions: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Direction
    {
        public int DirectionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
