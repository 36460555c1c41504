/*
 * Airline lookup row; Employee.AirlineCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Airline
    {
        public int AirlineCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
