/*
 * Foundation lookup row; Employee.FoundationCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Foundation
    {
        public int FoundationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
