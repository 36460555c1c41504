/*
 * A flat lookup record of one employee. It holds the codes of the employee's location, level, cost
 * center, position, section, department and contract. It also holds the display names of those and
 * of the division and nationality, along with contact details and the hiring and contract dates.
 */
using System;

namespace Models.Workflow
{
    public class EmployeeLookupDto
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public DateTime? HiringDate { get; set; }
        /// <summary>
        /// The hiring date, kept as text beside the nullable DateTime HiringDate.
        /// </summary>
        public string HiringDateHijri { get; set; }
        public byte LocationCode { get; set; }
        public int? LevelCode { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string CostCenterCode { get; set; }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        public string DepartmentCode { get; set; }
        /// <summary>
        /// ContractCode and both contract dates are nullable, so any of them may be unset.
        /// </summary>
        public int? ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        public string ContractName { get; set; }
        public string PositionName { get; set; }
        public string SectionName { get; set; }
        public string DepartmentName { get; set; }
        public string LevelName { get; set; }
        public string DivisionName { get; set; }
        public string CostCenterName { get; set; }
        public string NationalityName { get; set; }
    }
}
