/*
 * Builds employee lookup lists for a workflow user and checks a salary against a position's
 * budget. Both employee methods start the same way: they resolve the acting user's location and
 * employee code and load employees through the unit of work's repository. They then fetch code
 * tables for positions, sections, departments, nationalities, levels, divisions and cost centers.
 * Next they filter by a resignation period or by HR status, and project each employee into an
 * EmployeeLookupDto whose names follow the current language. The budget check turns a repository
 * status number into a resource message and returns both in one DTO.
 */
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Resource;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : _IAppServices.IWfCommonAppService
    {
        /// <summary>
        /// Returns the employees visible to the acting user, sorted by employee code. The flag only
        /// chooses which repository search runs: GetEmployeesByUserSearch when false,
        /// GetEmployeesFullOptionByUserCodeSearch when true. Filtering and projection are the same
        /// either way, and this variant also fills the contract fields.
        /// </summary>
        public List<EmployeeLookupDto> GetEmployeesByUserPrivilegeOrFullOption(int actionBy, bool isForEmployeesFullOption = false)
        {
            // The repository returns the user's location code and hands back the user's employee
            // code through the out parameter. Both seed the search criteria below, together with
            // the user's sections.
            var locationCode = _unitOfWork.WfCommenRepo.GetLocationCodeByUserCode(actionBy, out int employeeCode);
            var sections = _unitOfWork.WfCommenRepo.GetUserSections(actionBy);
            List<DAL.Workflow.Entities.Employee> employees;
            EmployeeSearch employeeSearch = new EmployeeSearch()
            {
                SectionCode = sections,
                LocationCode = locationCode,
                EmpCode = employeeCode
            };
            // Passed as false to both searches, so neither is asked for all companies.
            bool isUserAllCompanies = false;
            if (!isForEmployeesFullOption)
            {
                employees = _unitOfWork.WfCommenRepo.GetEmployeesByUserSearch(employeeSearch, isUserAllCompanies, actionBy);
            }
            else
            {
                employees = _unitOfWork.WfCommenRepo.GetEmployeesFullOptionByUserCodeSearch(employeeSearch, isUserAllCompanies, actionBy);
            }
            // The code lists come from the employees just loaded, so the position, section and
            // department tables hold only codes that occur in this result. Nationalities and
            // contracts are loaded in full.
            var empPositions = _unitOfWork.WfCommenRepo.GetPositionByCods(employees.Select(p => p.PositionCode).ToList());
            var empSections = _unitOfWork.WfCommenRepo.GetSectionByCodes(employees.Select(p => p.SectionCode).ToList());
            var empDepartments = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(employees.Select(p => p.DepartmentCode).ToList());
            var nationalities = _unitOfWork.WfCommenRepo.GetNationality();

            var contracts = _unitOfWork.WfCommenRepo.GetContracts();
            var Levels = GetLeveles();
            var Divisions = GetEmployeeDivision(actionBy);
            var CostCenter = GetCostCenter();
            // The period block below and the first two filters need both of these to be positive.
            // With both at 0, the period block is skipped and beginDate and endDate stay at today.
            var lastTrnsMonth = 0;
            var lastTrnsYear = 0;

            var statusList = _unitOfWork.WfCommenRepo.GetHRStatusCodes();
            DateTime beginDate = DateTime.Today;
            DateTime endDate = DateTime.Today;

            // Config values arrive as strings. Convert.ToBoolean accepts only "True" or "False"
            // (case-insensitive) and throws otherwise. Convert.ToInt32 throws on non-numeric text.
            var displayEmployeeWithResignation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AttendDisplayResignationEmployee));
            var startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            // startPeriodTransaction is a day of the month on which a period starts. If it is 1,
            // the period is the last month itself. Otherwise it begins in the previous month.
            // Example: start 26, month 1 of year Y gives beginMonth 12 and beginYear Y-1, so the
            // period runs from 26 December of Y-1 to 25 January of Y.
            var beginMonth = startPeriodTransaction == 1 ? lastTrnsMonth : (lastTrnsMonth == 1 ? 12 : (lastTrnsMonth - 1));
            var beginYear = (startPeriodTransaction != 1 && lastTrnsMonth == 1) ? (lastTrnsYear - 1) : lastTrnsYear;

            // Every name lookup below picks ArabicName or Arabic_Name when this is true and Name
            // otherwise.
            var isArabicLanguage = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;

            // new DateTime throws for an invalid day, so when this block runs
            // startPeriodTransaction must be a valid day in both months used. With start 1,
            // endDate is the first of the following month.
            if (lastTrnsYear > 0 && lastTrnsMonth > 0)
            {
                beginDate = new DateTime(beginYear, beginMonth, startPeriodTransaction);
                endDate = startPeriodTransaction == 1 ? new DateTime(lastTrnsYear, lastTrnsMonth, startPeriodTransaction).AddMonths(1)
                  : new DateTime(lastTrnsYear, lastTrnsMonth, startPeriodTransaction - 1);
            }
            // The first filter keeps employees resigning on or after the period start when
            // resigned staff are shown. The second keeps those resigning after the period end when
            // they are not. The third applies whenever resigned staff are hidden or no period is
            // set: it uses Active == 1 for country "EG" and the HR status list for any other
            // country. The division filter passes everyone when SrchDivisionCode is null or empty.
            // Each name is the first matching table row, or null when none matches.
            return employees.WhereIf(displayEmployeeWithResignation && lastTrnsYear > 0 && lastTrnsMonth > 0, p => p.ResignationDate >= beginDate)
                   .WhereIf(!displayEmployeeWithResignation && lastTrnsYear > 0 && lastTrnsMonth > 0, p => p.ResignationDate > endDate)
                   .WhereIf(!displayEmployeeWithResignation || lastTrnsYear == 0 || lastTrnsMonth == 0, p => ApplicationContext.AppConfiguration.CountryCode == "EG" ? ((int?)p.Active == 1) : statusList.Contains((int)p.HrstatusCode))
                   .Where(p => string.IsNullOrEmpty(employeeSearch.SrchDivisionCode) || p.DivisionCode == employeeSearch.SrchDivisionCode).Select(x => new EmployeeLookupDto
                   {    
                       EmployeeCode = x.EmployeeCode,
                       Name = x.EmployeeCode.ToString() + " - " + x.Name,
                       Arabic_Name = x.EmployeeCode.ToString() + " - " + x.ArabicName,
                       HiringDate = x.HiringDate,
                       HiringDateHijri = x.HiringDateHijri,
                       LocationCode = x.LocationCode.GetValueOrDefault(),
                       LevelCode = x.LevelCode,
                       Email = x.Email,
                       Mobile = x.Mobile,
                       CostCenterCode = x.CostCenter,
                       PositionCode = x.PositionCode,
                       SectionCode = x.SectionCode,
                       DepartmentCode = x.DepartmentCode,
                       ContractCode = x.ContractCode,
                       ContractDate = x.ContractDate,
                       ContractExpireDate = x.ContractExpireDate,
                       ContractName = contracts.Where(p => p.ContractCode == x.ContractCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       DepartmentName = empDepartments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       LevelName = Levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       DivisionName = Divisions.Where(p => p.DivisionCode == x.DivisionCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       CostCenterName = CostCenter.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       NationalityName = nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                   }).OrderBy(p => p.EmployeeCode).ToList();

        }


        /// <summary>
        /// Delegates the budget test to the repository and adds a readable message for the status
        /// it reports.
        /// </summary>
        public CheckPosotionOverloadBudgetDto CheckPositionIsOverloadBudget(string positionCode, double totalSalary)
        {
            var budgetStatus = 0;
            var budgetMessage = "";
            // The repository gives the overload flag as its return value and the status through
            // the out parameter. The initial 0 is overwritten by that call.
            var isOverloadBudget = _unitOfWork.WfCommenRepo.CheckPositionIsOverloadBudget(positionCode, totalSalary, out budgetStatus);
            // Status 1 means the salary is under the position's minimum budget and 2 means it is
            // over the maximum. Any other status leaves the message as an empty string.
            if (budgetStatus == 1)
            {
                budgetMessage = WorkflowCommonRes.TotalSalaryLessThanMinumBudget;
            }
            else if (budgetStatus == 2)
            {
                budgetMessage = WorkflowCommonRes.TotalSalaryMoreThanMaxBudget;
            }

            // The status is narrowed to byte for the DTO, while the flag and message pass through
            // unchanged.
            return new CheckPosotionOverloadBudgetDto { IsOverloadBudget = isOverloadBudget, Status = (byte)budgetStatus, Massage = budgetMessage };
        }

        /// <summary>
        /// Like the privilege-based lookup, but it searches only by the user's location and
        /// employee code, with no sections. The result has no contract fields and is not sorted.
        /// </summary>
        public List<EmployeeLookupDto> GetEmployeesByUserWithoutPrivilege(int actionBy)
        {
            var locationCode = _unitOfWork.WfCommenRepo.GetLocationCodeByUserCode(actionBy, out int employeeCode);
            EmployeeSearch employeeSearch = new EmployeeSearch()
            {
                LocationCode = locationCode,
                EmpCode = employeeCode
            };
            // The LocationManadatory config flag is handed to the repository search and decides
            // how strictly the location criterion is applied there.
            var locationManDatory = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.LocationManadatory));
            var employees = _unitOfWork.WfCommenRepo.GetAllEmployeesByLocation(employeeSearch, locationManDatory);
            var empPositions = _unitOfWork.WfCommenRepo.GetPositionByCods(employees.Select(p => p.PositionCode).ToList());
            var empSections = _unitOfWork.WfCommenRepo.GetSectionByCodes(employees.Select(p => p.SectionCode).ToList());
            var empDepartments = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(employees.Select(p => p.DepartmentCode).ToList());
            var nationalities = _unitOfWork.WfCommenRepo.GetNationality();

            var Levels = GetLeveles();
            var Divisions = GetEmployeeDivision(actionBy);
            var CostCenter = GetCostCenter();
            var lastTrnsMonth = 0;
            var lastTrnsYear = 0;

            var statusList = _unitOfWork.WfCommenRepo.GetHRStatusCodes();
            DateTime beginDate = DateTime.Today;
            DateTime endDate = DateTime.Today;

            // Same period rules as the privilege-based lookup. Both methods must be changed
            // together to keep their filtering the same.
            var displayEmployeeWithResignation = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.AttendDisplayResignationEmployee));
            var startPeriodTransaction = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            var beginMonth = startPeriodTransaction == 1 ? lastTrnsMonth : (lastTrnsMonth == 1 ? 12 : (lastTrnsMonth - 1));
            var beginYear = (startPeriodTransaction != 1 && lastTrnsMonth == 1) ? (lastTrnsYear - 1) : lastTrnsYear;

            var isArabicLanguage = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic;

            // Skipped while lastTrnsYear and lastTrnsMonth stay 0. Any change that sets them must
            // keep startPeriodTransaction a valid day, or the DateTime constructors throw.
            if (lastTrnsYear > 0 && lastTrnsMonth > 0)
            {
                beginDate = new DateTime(beginYear, beginMonth, startPeriodTransaction);
                endDate = startPeriodTransaction == 1 ? new DateTime(lastTrnsYear, lastTrnsMonth, startPeriodTransaction).AddMonths(1)
                  : new DateTime(lastTrnsYear, lastTrnsMonth, startPeriodTransaction - 1);
            }
            // Same filter chain and name lookups as the other lookup. The list keeps the
            // repository's order because there is no OrderBy.
            return employees.WhereIf(displayEmployeeWithResignation && lastTrnsYear > 0 && lastTrnsMonth > 0, p => p.ResignationDate >= beginDate)
                   .WhereIf(!displayEmployeeWithResignation && lastTrnsYear > 0 && lastTrnsMonth > 0, p => p.ResignationDate > endDate)
                   .WhereIf(!displayEmployeeWithResignation || lastTrnsYear == 0 || lastTrnsMonth == 0, p => ApplicationContext.AppConfiguration.CountryCode == "EG" ? ((int?)p.Active == 1) : statusList.Contains((int)p.HrstatusCode))
                   .Where(p => string.IsNullOrEmpty(employeeSearch.SrchDivisionCode) || p.DivisionCode == employeeSearch.SrchDivisionCode).Select(x => new EmployeeLookupDto
                   {
                       EmployeeCode = x.EmployeeCode,
                       Name = x.EmployeeCode.ToString() + " - " + x.Name,
                       Arabic_Name = x.EmployeeCode.ToString() + " - " + x.ArabicName,
                       HiringDate = x.HiringDate,
                       HiringDateHijri = x.HiringDateHijri,
                       LocationCode = x.LocationCode.GetValueOrDefault(),
                       LevelCode = x.LevelCode,
                       Email = x.Email,
                       Mobile = x.Mobile,
                       CostCenterCode = x.CostCenter,
                       PositionCode = x.PositionCode,
                       SectionCode = x.SectionCode,
                       DepartmentCode = x.DepartmentCode,

                       PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       DepartmentName = empDepartments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),

                       LevelName = Levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       DivisionName = Divisions.Where(p => p.DivisionCode == x.DivisionCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       CostCenterName = CostCenter.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),

                       NationalityName = nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                   }).ToList();

        }
    }
}
