/*
 * An organisational section: names, its department, an optional manager and branch, and a closed
 * flag, plus the linked department entity.
 */
namespace DAL.Workflow.Entities.OrgStructure
{
    public class Section
    {
        public string SectionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public string DepartmentCode { get; set; }
        public int? ManagerCode { get; set; }
        public bool Closed { get; set; }
        // The location (branch) the section belongs to.
        public byte? LocationCode { get; set; }

        /// <summary>
        /// The Department entity that goes with DepartmentCode.
        /// </summary>
        public Department DepartmentCodeNavigation { get; set; }
    }
}
