/*
 * Marital status lookup row; Employee.MaritalCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class MaritalStatus
    {
        public int MaritalCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
