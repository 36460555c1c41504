/*
 * Nationality lookup row; Employee.NationalityCode holds one of these codes.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Nationality
    {
        public int NationalityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
