/*
 * Department row keyed by DepartmentCode, placed under a division through DivisionCode, with an
 * optional manager code and a Closed flag.
 */
namespace DAL.Workflow.Entities.OrgStructure
{
    public class Department
    {
        public string DepartmentCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string DivisionCode { get; set; }
        public int? ManagerCode { get; set; }
        public bool Closed { get; set; }
    }
}
