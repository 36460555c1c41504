using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        private readonly WorkflowContext _context;
        // The date format the attendance SQL compares dates with.
        private readonly string _dateTimeDapper = "yyyy-MM-dd";

        public EmployeeRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context.Dispose();
        }

        public Employee GetById(int employeeCode)
        {
            return _context.Employees.Find(employeeCode);
        }

        public bool? GetEmployeeGender(int employeeId)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.Gender).FirstOrDefault();
        }

        public int? GetEmployeeLevelCodeByUserId(int userId)
        {
            return (from u in _context.Set<SecurityUser>()
                    join e in _context.Employees on u.EmployeeCode equals e.EmployeeCode
                    where u.SecurityUserCode == userId
                    select e.LevelCode).FirstOrDefault();
        }

        public List<Employee> GetEmployeesByReplacementEmployeeCode(IEnumerable<int> replacementEmployeeCodes)
        {
            var codes = replacementEmployeeCodes.ToList();
            return _context.Employees.Where(p => codes.Contains(p.EmployeeCode)).OrderBy(p => p.EmployeeCode).ToList();
        }

        /// <summary>
        /// The employee's code at the level that the VacEmployeeReplacement setting names: 30
        /// division, 31 department, 32 section, 92 location, 93 to 98 Org4 to Org9. Any other
        /// level, or an unknown employee, gives null.
        /// </summary>
        public string GetEmpInfoByVacReplacement(int? employeeCode, byte kind)
        {
            return GetEmployeeOrgUnit(employeeCode, kind);
        }

        /// <summary>
        /// The employee's code at the level that the WFGuarantor setting names, numbered as in
        /// GetEmpInfoByVacReplacement (GuarantorKind: Division 30, Department 31, Section 32,
        /// Branch 92).
        /// </summary>
        public string GetEmpInfoByWFGuarantor(int? employeeCode, byte kind)
        {
            return GetEmployeeOrgUnit(employeeCode, kind);
        }

        private string GetEmployeeOrgUnit(int? employeeCode, byte kind)
        {
            var employee = _context.Employees.Where(p => p.EmployeeCode == employeeCode);
            switch (kind)
            {
                case 30:
                    return employee.Select(p => p.DivisionCode).FirstOrDefault();
                case 31:
                    return employee.Select(p => p.DepartmentCode).FirstOrDefault();
                case 32:
                    return employee.Select(p => p.SectionCode).FirstOrDefault();
                case 92:
                    return employee.Select(p => p.LocationCode).FirstOrDefault()?.ToString();
                case 93:
                    return employee.Select(p => p.Org4).FirstOrDefault();
                case 94:
                    return employee.Select(p => p.Org5).FirstOrDefault();
                case 95:
                    return employee.Select(p => p.Org6).FirstOrDefault();
                case 96:
                    return employee.Select(p => p.Org7).FirstOrDefault();
                case 97:
                    return employee.Select(p => p.Org8).FirstOrDefault();
                case 98:
                    return employee.Select(p => p.Org9).FirstOrDefault();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The locations a branch-wide guarantor may come from: with the location mandatory only
        /// locationCode (the employee's own location when 0 is given), otherwise every location.
        /// </summary>
        public List<byte> GetEmpLocations(int employeeCode, byte locationCode, bool locationMandatory)
        {
            if (locationMandatory)
            {
                byte? location = locationCode != 0 ? locationCode : GetEmployeeLocationCode(employeeCode);
                return location.HasValue ? new List<byte> { location.Value } : new List<byte>();
            }
            return _context.Set<Location>().Select(p => p.LocationCode).OrderBy(p => p).ToList();
        }

        /// <summary>
        /// Active employees other than the requester who share the searched unit. The location
        /// filters only when it is mandatory or came from the replacement rule.
        /// </summary>
        public List<Employee> GetEmployeesReplacement(EmployeeSearch employeeSearch, string countryCode, bool locationMandatory, bool locationIsReplacement)
        {
            var employees = SearchActiveEmployees(employeeSearch, countryCode);
            if ((locationMandatory || locationIsReplacement) && employeeSearch.LocationCode.HasValue)
            {
                var locationCode = employeeSearch.LocationCode;
                employees = employees.Where(p => p.LocationCode == locationCode);
            }
            return employees.OrderBy(p => p.EmployeeCode).ToList();
        }

        /// <summary>
        /// Active employees other than the requester who share the searched unit. useLocationList
        /// limits them to LocationCodeList; otherwise a mandatory location limits them to
        /// LocationCode.
        /// </summary>
        public List<Employee> GetEmployeesGuarantor(EmployeeSearch employeeSearch, string countryCode, bool useLocationList, bool locationMandatory)
        {
            var employees = SearchActiveEmployees(employeeSearch, countryCode);
            if (useLocationList)
            {
                var locationCodes = employeeSearch.LocationCodeList ?? new List<byte>();
                employees = employees.Where(p => p.LocationCode.HasValue && locationCodes.Contains(p.LocationCode.Value));
            }
            else if (locationMandatory && employeeSearch.LocationCode.HasValue)
            {
                var locationCode = employeeSearch.LocationCode;
                employees = employees.Where(p => p.LocationCode == locationCode);
            }
            return employees.OrderBy(p => p.EmployeeCode).ToList();
        }

        /// <summary>
        /// Active employees (country EG: Active = 1; elsewhere an HR status marked active), minus
        /// the requester, filtered by the search's units.
        /// </summary>
        private IQueryable<Employee> SearchActiveEmployees(EmployeeSearch employeeSearch, string countryCode)
        {
            IQueryable<Employee> employees = _context.Employees;
            if (countryCode == "EG")
                employees = employees.Where(p => p.Active == 1);
            else
                employees = employees.Where(p => _context.Set<HRStatus>().Any(s => s.IsActive && s.HrstatusCode == p.HrstatusCode));

            if (employeeSearch.EmpCode.HasValue)
            {
                var empCode = employeeSearch.EmpCode.Value;
                employees = employees.Where(p => p.EmployeeCode != empCode);
            }

            // An employee matches when its division, department or section is in that level's list.
            var divisionCodes = employeeSearch.DivisionCode ?? new List<string>();
            var departmentCodes = employeeSearch.DepartmentCode ?? new List<string>();
            var sectionCodes = employeeSearch.SectionCode ?? new List<string>();
            if (divisionCodes.Count > 0 || departmentCodes.Count > 0 || sectionCodes.Count > 0)
                employees = employees.Where(p => divisionCodes.Contains(p.DivisionCode) || departmentCodes.Contains(p.DepartmentCode) || sectionCodes.Contains(p.SectionCode));

            if (!string.IsNullOrEmpty(employeeSearch.Org4))
                employees = employees.Where(p => p.Org4 == employeeSearch.Org4);
            if (!string.IsNullOrEmpty(employeeSearch.Org5))
                employees = employees.Where(p => p.Org5 == employeeSearch.Org5);
            if (!string.IsNullOrEmpty(employeeSearch.Org6))
                employees = employees.Where(p => p.Org6 == employeeSearch.Org6);
            if (!string.IsNullOrEmpty(employeeSearch.Org7))
                employees = employees.Where(p => p.Org7 == employeeSearch.Org7);
            if (!string.IsNullOrEmpty(employeeSearch.Org8))
                employees = employees.Where(p => p.Org8 == employeeSearch.Org8);
            if (!string.IsNullOrEmpty(employeeSearch.Org9))
                employees = employees.Where(p => p.Org9 == employeeSearch.Org9);
            return employees;
        }

        /// <summary>
        /// The employee's current salary bands; NewItemValue starts equal to ItemValue. Both band
        /// names are returned and the caller picks one by language.
        /// </summary>
        public List<EmployeeSalaryDetails> GetEmployeeSalaryDetails(int employeeId, int language)
        {
            return (from item in _context.EmployeeSalaryItem
                    join band in _context.BasisConfiguration on item.BandCode equals band.BandCode
                    where item.EmployeeCode == employeeId
                    orderby item.BandCode
                    select new EmployeeSalaryDetails
                    {
                        BandCode = item.BandCode,
                        ItemValue = item.ItemValue,
                        NewItemValue = item.ItemValue,
                        BasisNameAr = band.Arabic_Name,
                        BasisNameEn = band.Name
                    }).ToList();
        }

        /// <summary>
        /// The employee's data with names in the language. A branchId other than 0 and the current
        /// branch reads that branch's database. Null for an unknown employee.
        /// </summary>
        public EmployeeInfo GetEmployeeInfo(int employeeCode, int language, int branchId = 0)
        {
            return BranchQuery.Run(_context, branchId, context => QueryEmployeeInfo(context, employeeCode, language));
        }

        public EmployeeInfo GetDetailsEmployee(int employeeCode, int language)
        {
            return QueryEmployeeInfo(_context, employeeCode, language);
        }

        private static EmployeeInfo QueryEmployeeInfo(WorkflowContext context, int employeeCode, int language)
        {
            bool arabic = language == Languages.Arabic;
            return (from e in context.Employees
                    where e.EmployeeCode == employeeCode
                    from s in context.Set<Section>().Where(s => s.SectionCode == e.SectionCode).DefaultIfEmpty()
                    from d in context.Set<Department>().Where(d => d.DepartmentCode == e.DepartmentCode).DefaultIfEmpty()
                    from ps in context.Set<Position>().Where(ps => ps.PositionCode == e.PositionCode).DefaultIfEmpty()
                    select new EmployeeInfo
                    {
                        EmployeeCode = e.EmployeeCode,
                        Name = e.Name,
                        Arabic_Name = e.ArabicName,
                        English_Name = e.Name,
                        EmployeeName = arabic ? e.ArabicName : e.Name,
                        PositionCode = e.PositionCode,
                        PositionName = arabic ? ps.ArabicName : ps.Name,
                        SectionCode = e.SectionCode,
                        SectionName = arabic ? s.ArabicName : s.Name,
                        SectionNameAr = s.ArabicName,
                        DepartmentCode = e.DepartmentCode,
                        DepartmentName = arabic ? d.ArabicName : d.Name,
                        DepartmentNameAr = d.ArabicName,
                        DivisionCode = e.DivisionCode,
                        LocationCode = e.LocationCode,
                        LevelCode = e.LevelCode,
                        HiringDate = e.HiringDate,
                        EMail = e.Email,
                        Mobile = e.Mobile
                    }).FirstOrDefault();
        }
    }
}
