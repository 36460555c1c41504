/*
 * An airline lookup entry holding its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class AirlineDto
    {
        public int AirlineCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
