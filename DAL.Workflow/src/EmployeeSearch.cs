using System.Collections.Generic;

namespace DAL.Workflow
{
    /// <summary>
    /// Filters of the employee searches. Lists that are null or empty do not filter.
    /// </summary>
    public class EmployeeSearch
    {
        // The requesting employee.
        public int? EmpCode { get; set; }
        public byte? LocationCode { get; set; }
        public List<byte> LocationCodeList { get; set; }
        public List<string> DivisionCode { get; set; }
        public List<string> DepartmentCode { get; set; }
        public List<string> SectionCode { get; set; }
        public string Org4 { get; set; }
        public string Org5 { get; set; }
        public string Org6 { get; set; }
        public string Org7 { get; set; }
        public string Org8 { get; set; }
        public string Org9 { get; set; }
        public string SrchDivisionCode { get; set; }
    }
}
