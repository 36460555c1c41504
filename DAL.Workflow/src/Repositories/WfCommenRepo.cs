using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Entities.Salary;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    /// <summary>
    /// Reads shared by the request forms: organisation structure, tracks, lookup tables and the
    /// payroll closing period.
    /// </summary>
    public partial class WfCommenRepo
    {
        private readonly WorkflowContext _context;

        public WfCommenRepo(WorkflowContext context)
        {
            _context = context;
        }

        #region Tracks

        /// <summary>
        /// The employee's track for the request type: the over-budget track when isOverloadBudget
        /// is true, the ordinary one otherwise. Null when the employee has none.
        /// </summary>
        public WfTrack GetEmployeeTrack(int employeeId, int requestTypeId, bool isOverloadBudget)
        {
            return _context.WF_EmployeeTrack
                .Where(p => p.EmployeeCode == employeeId && p.Track.RequestTypeId == requestTypeId && p.Track.IsOverloadBudget == isOverloadBudget)
                .OrderBy(p => p.TrackId)
                .Select(p => p.Track)
                .FirstOrDefault();
        }

        public WfTrack GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId)
        {
            return GetEmployeeTrack(employeeId, requestTypeId, true);
        }

        /// <summary>
        /// The tracks of the request type in the branch's database.
        /// </summary>
        public List<WfTrack> GetBranchTrack(int branchId, int requestTypeId)
        {
            return BranchQuery.Run(_context, branchId, context => context.WF_Track
                .Where(p => p.RequestTypeId == requestTypeId)
                .OrderBy(p => p.TrackId)
                .ToList());
        }

        /// <summary>
        /// The academic track types the employee has a track for, for the request type.
        /// </summary>
        public List<AcademicTrackType> GetAcademicTrackType(int employeeCode, int requestType)
        {
            var codes = _context.WF_EmployeeTrack
                .Where(p => p.EmployeeCode == employeeCode && p.Track.RequestTypeId == requestType && p.AcademicTrackTypeCode != null)
                .Select(p => p.AcademicTrackTypeCode.Value);

            return _context.AcademicTrackType.Where(p => codes.Contains(p.AcademicTrackTypeCode)).OrderBy(p => p.AcademicTrackTypeCode).ToList();
        }

        #endregion

        #region Branch

        public List<Department> GetDepartmentsByBranch(int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.Department
                .Where(p => p.Closed == false)
                .OrderBy(p => p.DepartmentCode)
                .ToList());
        }

        /// <summary>
        /// Open sections of the branch; an empty departmentCode gives those of every department.
        /// </summary>
        public List<Section> GetSectionsByBranch(int branchId, string departmentCode)
        {
            return BranchQuery.Run(_context, branchId, context => context.Section
                .Where(p => p.Closed == false)
                .WhereIf(!string.IsNullOrEmpty(departmentCode), p => p.DepartmentCode == departmentCode)
                .OrderBy(p => p.SectionCode)
                .ToList());
        }

        public List<Position> GetPositionsByBranch(int branchId)
        {
            return BranchQuery.Run(_context, branchId, context => context.Position.OrderBy(p => p.PositionCode).ToList());
        }

        #endregion

        #region Organisation structure

        public Section GetSectionByCode(string sectionCode)
        {
            return _context.Section.FirstOrDefault(p => p.SectionCode == sectionCode);
        }

        public List<Section> GetSection()
        {
            return _context.Section.OrderBy(p => p.SectionCode).ToList();
        }

        /// <summary>
        /// The section with its department loaded.
        /// </summary>
        public List<Section> GetSectionUsersByCode(string sectionCode)
        {
            return _context.Section.Include(p => p.DepartmentCodeNavigation).Where(p => p.SectionCode == sectionCode).ToList();
        }

        public List<Section> GetSectionByCodes(List<string> sectionCodes)
        {
            return _context.Section.Where(p => sectionCodes.Contains(p.SectionCode)).OrderBy(p => p.SectionCode).ToList();
        }

        public List<Department> GetDepartmentByCodes(List<string> departmentCodes)
        {
            return _context.Department.Where(p => departmentCodes.Contains(p.DepartmentCode)).OrderBy(p => p.DepartmentCode).ToList();
        }

        public IQueryable<Department> GetAllDepartmentsAsQueryable()
        {
            return _context.Department.OrderBy(p => p.DepartmentCode);
        }

        public List<Division> GetAllDivision()
        {
            return _context.Division.OrderBy(p => p.DivisionCode).ToList();
        }

        public List<Division> GetDivisionByCods(List<string> divisionCodes)
        {
            return _context.Division.Where(p => divisionCodes.Contains(p.DivisionCode)).OrderBy(p => p.DivisionCode).ToList();
        }

        public List<Position> GetPositionByCods(List<string> positionCodes)
        {
            return _context.Position.Where(p => positionCodes.Contains(p.PositionCode)).OrderBy(p => p.PositionCode).ToList();
        }

        /// <summary>
        /// The locations whose codes are given (the locations of a user's employees).
        /// </summary>
        public List<Location> GetLocationByUserCode(List<byte> locationCodes)
        {
            return _context.Location.Where(p => locationCodes.Contains(p.LocationCode)).OrderBy(p => p.LocationCode).ToList();
        }

        /// <summary>
        /// Sets status to 1 when totalSalary is below the position's minimum budget and to 2 when
        /// it is above the maximum, 0 otherwise (also for an unknown position or a missing limit).
        /// Returns true when the salary is outside the budget.
        /// </summary>
        public bool CheckPositionIsOverloadBudget(string positionCode, double totalSalary, out int status)
        {
            status = 0;
            var budget = _context.Position.Where(p => p.PositionCode == positionCode)
                .Select(p => new { p.MinBudget, p.MaxBudget })
                .FirstOrDefault();
            if (budget == null)
                return false;

            if (budget.MinBudget.HasValue && totalSalary < budget.MinBudget.Value)
                status = 1;
            else if (budget.MaxBudget.HasValue && totalSalary > budget.MaxBudget.Value)
                status = 2;

            return status != 0;
        }

        /// <summary>
        /// The employee's sub-contract groups with an assignment running on requestDate, offered
        /// for the request type.
        /// </summary>
        public List<SubContractGroup> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate)
        {
            // Assignment dates are whole days without a time zone.
            var day = DateTime.SpecifyKind(requestDate.Date, DateTimeKind.Unspecified);
            var groupCodes = _context.EmployeeAssignment
                .Where(p => p.EmployeeCode == employeeId && p.FromDate <= day && (p.ToDate == null || p.ToDate >= day))
                .Select(p => p.SubContractGroupCode);

            return _context.SubContractGroup
                .Where(p => groupCodes.Contains(p.SubContractGroupCode) && (p.RequestTypeId == null || p.RequestTypeId == requestTypeId))
                .OrderBy(p => p.SubContractGroupCode)
                .ToList();
        }

        public List<EmployeeAssignment> GetAssignmentForEmployee(int employeeId, int subContractGroupCode)
        {
            return _context.EmployeeAssignment
                .Where(p => p.EmployeeCode == employeeId && p.SubContractGroupCode == subContractGroupCode)
                .OrderBy(p => p.Serial)
                .ToList();
        }

        #endregion

        #region Users and employees

        /// <summary>
        /// The location of the user's employee; employeeCode is the user's employee code, 0 when
        /// the user has none.
        /// </summary>
        public byte? GetLocationCodeByUserCode(int userCode, out int employeeCode)
        {
            employeeCode = GetEmployeeCodeByUserCode(userCode);
            return new EmployeeRepo(_context).GetEmployeeLocationCode(employeeCode);
        }

        /// <summary>
        /// The codes of the sections the user has privileges on.
        /// </summary>
        public List<string> GetUserSections(int userCode)
        {
            return UserSectionCodes(userCode, false).ToList();
        }

        // The codes of the sections the user has privileges on; with fullOptionOnly only those
        // with the full-option privilege.
        private IQueryable<string> UserSectionCodes(int userCode, bool fullOptionOnly)
        {
            return _context.UserSectionPrivilege.Where(p => p.SecurityUserCode == userCode && (!fullOptionOnly || p.FullOption)).Select(p => p.SectionCode);
        }

        /// <summary>
        /// The employees of the user's privileged sections and the user's own employee.
        /// </summary>
        public List<Employee> GetEmployeesByUserCode(int userCode)
        {
            int employeeCode = GetEmployeeCodeByUserCode(userCode);
            var sections = GetUserSections(userCode);
            return _context.Employees
                .Where(p => sections.Contains(p.SectionCode) || p.EmployeeCode == employeeCode)
                .OrderBy(p => p.EmployeeCode)
                .ToList();
        }

        /// <summary>
        /// The employees of the search's sections (the user's privileged sections when the search
        /// has none) and the searching employee. Unless the user works for all companies, only
        /// those of the search's location.
        /// </summary>
        public List<Employee> GetEmployeesByUserSearch(EmployeeSearch employeeSearch, bool isUserAllCompanies, int actionBy)
        {
            var sections = employeeSearch.SectionCode ?? GetUserSections(actionBy);
            return GetEmployeesOfSections(sections, employeeSearch, isUserAllCompanies);
        }

        /// <summary>
        /// The same as GetEmployeesByUserSearch on the sections where the user has the full-option
        /// privilege.
        /// </summary>
        public List<Employee> GetEmployeesFullOptionByUserCodeSearch(EmployeeSearch employeeSearch, bool isUserAllCompanies, int actionBy)
        {
            var sections = UserSectionCodes(actionBy, true).ToList();
            return GetEmployeesOfSections(sections, employeeSearch, isUserAllCompanies);
        }

        private List<Employee> GetEmployeesOfSections(List<string> sections, EmployeeSearch employeeSearch, bool isUserAllCompanies)
        {
            int? employeeCode = employeeSearch.EmpCode;
            byte? locationCode = employeeSearch.LocationCode;
            return _context.Employees
                .Where(p => sections.Contains(p.SectionCode) || p.EmployeeCode == employeeCode)
                .WhereIf(!isUserAllCompanies && locationCode.HasValue, p => p.LocationCode == locationCode || p.EmployeeCode == employeeCode)
                .OrderBy(p => p.EmployeeCode)
                .ToList();
        }

        /// <summary>
        /// Every employee, or only those of the search's location when the location is mandatory.
        /// </summary>
        public List<Employee> GetAllEmployeesByLocation(EmployeeSearch employeeSearch, bool locationMandatory)
        {
            byte? locationCode = employeeSearch.LocationCode;
            return _context.Employees
                .WhereIf(locationMandatory && locationCode.HasValue, p => p.LocationCode == locationCode)
                .OrderBy(p => p.Name)
                .ToList();
        }

        /// <summary>
        /// The employee with this code, or every employee for code 0.
        /// </summary>
        public List<Employee> GetEmployees(int employeeCode)
        {
            return _context.Employees
                .WhereIf(employeeCode != 0, p => p.EmployeeCode == employeeCode)
                .OrderBy(p => p.EmployeeCode)
                .ToList();
        }

        /// <summary>
        /// The codes of the employees who may replace the employee.
        /// </summary>
        public List<int> GetReplacementEmployeeCode(int employeeCode)
        {
            return _context.EmployeeReplacement.Where(p => p.EmployeeCode == employeeCode).Select(p => p.ReplacementEmployeeCode).ToList();
        }

        /// <summary>
        /// The HR status codes that count as active.
        /// </summary>
        public List<int> GetHRStatusCodes()
        {
            return _context.HRStatus.Where(p => p.IsActive).Select(p => (int)p.HrstatusCode).ToList();
        }

        public List<UserType> GetUserTypesNotification(int[] userTypes)
        {
            return new SecurityUserRepo(_context).GetUserTypesByIdsList(userTypes.ToList());
        }

        #endregion

        #region Payroll closing

        /// <summary>
        /// The latest year with a closed payroll month; the current year when none is closed.
        /// </summary>
        public int GetClosingYear()
        {
            return _context.ClosingMonths.Max(p => (int?)p.ClosingYear) ?? DateTime.Now.Year;
        }

        /// <summary>
        /// The last closed payroll month of the year, 0 when none.
        /// </summary>
        public int GetClosingMonth(int year)
        {
            return _context.ClosingMonths.Where(p => p.ClosingYear == year).Max(p => (int?)p.ClosingMonth) ?? 0;
        }

        #endregion

        #region Lookups

        public List<TimePermissionsKind> GetTimePermissionsKind()
        {
            return _context.TimePermissionsKind.OrderBy(p => p.TimePermissionsKindCode).ToList();
        }

        public List<InsteadOFTimeSign> GetInsteadTimeSign()
        {
            return _context.InsteadOFTimeSign.OrderBy(p => p.InsteadOFTimeSignCode).ToList();
        }

        public List<PartShift> GetPartShift()
        {
            return _context.PartShift.OrderBy(p => p.PartShiftCode).ToList();
        }

        public List<MissionPlace> GetMissionPlace()
        {
            return _context.Set<MissionPlace>().OrderBy(p => p.MissionPlaceCode).ToList();
        }

        public List<GeneralType> GetGeneralType()
        {
            return _context.GeneralType.OrderBy(p => p.GeneralTypeCode).ToList();
        }

        public List<VacationType> GetVacationType()
        {
            return _context.VacationType.OrderBy(p => p.VacationCode).ToList();
        }

        /// <summary>
        /// The open vacation types taken by the hour.
        /// </summary>
        public List<VacationType> GetVacationTypesByTime()
        {
            return _context.VacationType.Where(p => p.ByTime == true && p.Closed == false).OrderBy(p => p.VacationCode).ToList();
        }

        public VacationType GetVacationTypeInfo(int id)
        {
            return GetVacationTypeById(id);
        }

        public List<Nationality> GetNationality()
        {
            return _context.Nationality.OrderBy(p => p.NationalityCode).ToList();
        }

        public List<Contract> GetContracts()
        {
            return _context.Contract.OrderBy(p => p.ContractCode).ToList();
        }

        public List<RecommendationType> GetRecommendationType()
        {
            return _context.RecommendationType.OrderBy(p => p.RecommendationTypeCode).ToList();
        }

        public FactorType GetFactorTypeById(int factorTypeCode)
        {
            return _context.FactorType.FirstOrDefault(p => p.FactorTypeCode == factorTypeCode);
        }

        public List<LabelsNameModel> GetLabelsName()
        {
            return _context.LabelsName.OrderBy(p => p.LabelKey).ToList();
        }

        /// <summary>
        /// Every salary band.
        /// </summary>
        public List<BasisConfiguration> GetAllBands()
        {
            return _context.BasisConfiguration.OrderBy(p => p.BandCode).ToList();
        }

        /// <summary>
        /// The salary bands that are deductions.
        /// </summary>
        public List<BasisConfiguration> GetAllDeductionsBandSalary()
        {
            return _context.Set<BasisConfiguration>().Where(p => p.IsDeduction).OrderBy(p => p.BandCode).ToList();
        }

        #endregion
    }
}
