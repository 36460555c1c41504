using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// An employee's data as the request forms show it. EmployeeName and the unit names are in
    /// the language asked for.
    /// </summary>
    public class EmployeeInfo
    {
        public int EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string English_Name { get; set; }
        public string EmployeeName { get; set; }
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        // Arabic names of the department and section, whatever the language.
        public string DepartmentNameAr { get; set; }
        public string SectionNameAr { get; set; }
        public string DivisionCode { get; set; }
        public byte? LocationCode { get; set; }
        public int? LevelCode { get; set; }
        public DateTime? HiringDate { get; set; }
        // Personal data that the change-employee-data form shows.
        public DateTime? BirthDate { get; set; }
        public int? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string ArabicFullAddress { get; set; }
        public string EngFullAddress { get; set; }
        public string EMail { get; set; }
        public string Mobile { get; set; }
        public int? MaritalCode { get; set; }
        public string ExtensionNumber { get; set; }
    }
}
