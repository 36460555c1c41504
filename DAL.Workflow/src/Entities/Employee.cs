/*
 * Employee master row keyed by EmployeeCode, holding the employee's place in the organization
 * (location, section, position, level, division, department and Org4 to Org9), status, hiring and
 * contract dates, contact and personal data, and codes into the lookup tables. Nearly every field
 * is nullable, so code that reads one must handle null.
 */
using System;

namespace DAL.Workflow.Entities
{
    public class Employee
    {
        public int EmployeeCode { get; set; }
        public byte? LocationCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        /// <summary>
        /// Same codes as Level.LevelCode; email templates and compensation allowance types match
        /// against a level code to pick rows for one level.
        /// </summary>
        public int? LevelCode { get; set; }
        public string DivisionCode { get; set; }
        public string DepartmentCode { get; set; }
        /// <summary>
        /// Six further organization string codes, Org4 to Org9, held as they stand.
        /// </summary>
        public string Org4 { get; set; }
        public string Org5 { get; set; }
        public string Org6 { get; set; }
        public string Org7 { get; set; }
        public string Org8 { get; set; }
        public string Org9 { get; set; }
        // 1 = active; read when the country code is EG.
        public byte? Active { get; set; }
        /// <summary>
        /// Byte code of an HRStatus row, whose IsActive flag says whether the status counts as
        /// active.
        /// </summary>
        public byte? HrstatusCode { get; set; }
        // true = male.
        public bool? Gender { get; set; }
        public DateTime? HiringDate { get; set; }
        public DateTime? ResignationDate { get; set; }
        /// <summary>
        /// A CostCenter code; that row's HirarchyCode names the section where approvers of requests
        /// charged to it are found.
        /// </summary>
        public string CostCenter { get; set; }
        /// <summary>
        /// Hijri form of HiringDate, kept as text beside the DateTime value.
        /// </summary>
        public string HiringDateHijri { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public int? NationalityCode { get; set; }
        public int? ContractCode { get; set; }
        public DateTime? ContractDate { get; set; }
        public DateTime? ContractExpireDate { get; set; }
        // Personal data that the change-employee-data form shows.
        public DateTime? BirthDate { get; set; }
        public int? BankCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string ArabicFullAddress { get; set; }
        public string EngFullAddress { get; set; }
        public int? MaritalCode { get; set; }
        public string ExtensionNumber { get; set; }
        // The airline the employee's air tickets are booked with.
        public int? AirlineCode { get; set; }
        public int? FoundationCode { get; set; }
    }
}
