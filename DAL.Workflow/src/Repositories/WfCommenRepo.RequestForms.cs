using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // The reads of the request forms' lookups and employee data.
    public partial class WfCommenRepo
    {
        #region Employees

        /// <summary>
        /// The employee linked to a security user, or null when the user has none.
        /// </summary>
        public Employee GetEmployeeByUserCode(int userCode)
        {
            return new SecurityUserRepo(_context).GetEmployeeByUserCode(userCode);
        }

        /// <summary>
        /// The personal data of the employees whose codes are given.
        /// </summary>
        public List<EmployeeInfo> GetEmployeeOldData(List<int> employeeCodes)
        {
            return _context.Employees.Where(p => employeeCodes.Contains(p.EmployeeCode))
                .OrderBy(p => p.EmployeeCode)
                .Select(p => new EmployeeInfo
                {
                    EmployeeCode = p.EmployeeCode,
                    Name = p.Name,
                    Arabic_Name = p.ArabicName,
                    BirthDate = p.BirthDate,
                    BankCode = p.BankCode,
                    BankAccountNumber = p.BankAccountNumber,
                    ArabicFullAddress = p.ArabicFullAddress,
                    EngFullAddress = p.EngFullAddress,
                    EMail = p.Email,
                    Mobile = p.Mobile,
                    MaritalCode = p.MaritalCode,
                    ExtensionNumber = p.ExtensionNumber
                }).ToList();
        }

        /// <summary>
        /// The employees that are not active, among the sections the user may act for; with
        /// locationMandatory only those of the user's own location. In Egypt (country code EG) the
        /// Active flag decides, elsewhere the HR status.
        /// </summary>
        public List<Employee> GetEmployeesNotActice(int userCode, string countryCode, bool locationMandatory)
        {
            var userSections = UserSectionCodes(userCode, false);
            var employees = _context.Employees.Where(p => userSections.Contains(p.SectionCode));

            if (locationMandatory)
            {
                byte? userLocationCode = GetEmployeeByUserCode(userCode)?.LocationCode;
                employees = employees.Where(p => p.LocationCode == userLocationCode);
            }

            if (countryCode == "EG")
            {
                employees = employees.Where(p => p.Active == null || p.Active != 1);
            }
            else
            {
                var activeStatuses = _context.Set<HRStatus>().Where(p => p.IsActive).Select(p => p.HrstatusCode);
                employees = employees.Where(p => p.HrstatusCode == null || !activeStatuses.Contains(p.HrstatusCode.Value));
            }

            return employees.OrderBy(p => p.EmployeeCode).ToList();
        }

        /// <summary>
        /// The airline the employee's air tickets are booked with, or null.
        /// </summary>
        public int? GetAirlineEmplyee(int employeeCode)
        {
            return _context.Employees.Where(p => p.EmployeeCode == employeeCode).Select(p => p.AirlineCode).FirstOrDefault();
        }

        #endregion

        #region Organisation structure

        /// <summary>
        /// The sections of a location that the user may act for.
        /// </summary>
        public IQueryable<Section> GetUserSectionsByLocation(int userCode, byte locationCode)
        {
            var userSections = UserSectionCodes(userCode, false);
            return _context.Set<Section>().Where(p => p.LocationCode == locationCode && userSections.Contains(p.SectionCode));
        }

        /// <summary>
        /// The positions that have a budget in the section.
        /// </summary>
        public IQueryable<Position> GetPositionsBySection(string sectionCode)
        {
            var positionCodes = _context.Set<Budget>().Where(p => p.SectionCode == sectionCode).Select(p => p.PositionCode);
            return _context.Set<Position>().Where(p => positionCodes.Contains(p.PositionCode));
        }

        public List<Position> GetAllPositions()
        {
            return GetPositionsByBranch(0);
        }

        public IQueryable<Location> GetLocations()
        {
            return _context.Set<Location>().OrderBy(p => p.LocationCode);
        }

        /// <summary>
        /// One location when a code is given, otherwise all of them.
        /// </summary>
        public List<Location> GetLocation(byte? locationCode)
        {
            return _context.Set<Location>().Where(p => locationCode == null || p.LocationCode == locationCode)
                .OrderBy(p => p.LocationCode).ToList();
        }

        public IQueryable<Level> GetLevels()
        {
            return _context.Level.OrderBy(p => p.LevelCode);
        }

        #endregion

        #region Lookups

        public List<Bank> GetBank()
        {
            return _context.Bank.OrderBy(p => p.BankCode).ToList();
        }

        public List<MaritalStatus> GetMaritalStatus()
        {
            return _context.MaritalStatus.OrderBy(p => p.MaritalCode).ToList();
        }

        public List<CostCenter> GetCostCenter()
        {
            return _context.Set<CostCenter>().OrderBy(p => p.CostCenter1).ToList();
        }

        public IQueryable<PromotionReason> GetPromotionResons()
        {
            return _context.PromotionReason.OrderBy(p => p.PromotionReasonCode);
        }

        public List<FactorType> GetFactorTypes()
        {
            return _context.Set<FactorType>().OrderBy(p => p.FactorTypeCode).ToList();
        }

        public MaintenanceType GetMaintenanceTypeById(int? maintenanceTypeCode)
        {
            return _context.MaintenanceType.FirstOrDefault(p => p.MaintenanceTypeCode == maintenanceTypeCode);
        }

        public List<MaintenanceType> GetMaintenanceType()
        {
            return _context.MaintenanceType.OrderBy(p => p.MaintenanceTypeCode).ToList();
        }

        public List<Direction> GetDirections()
        {
            return _context.Direction.OrderBy(p => p.DirectionCode).ToList();
        }

        public List<VehicleType> GetVehicleTypes()
        {
            return _context.VehicleType.OrderBy(p => p.VehicleTypeCode).ToList();
        }

        public List<RelativeType> GetRelativeType()
        {
            return _context.RelativeType.OrderBy(p => p.RelativeTypeCode).ToList();
        }

        public RelativeType GetRelativeTypeByCode(int relativeTypeCode)
        {
            return _context.RelativeType.FirstOrDefault(p => p.RelativeTypeCode == relativeTypeCode);
        }

        public List<Airline> GetAirline()
        {
            return _context.Airline.OrderBy(p => p.AirlineCode).ToList();
        }

        public List<AirTicketCondition> GetAirTicketCondition()
        {
            return _context.AirTicketCondition.OrderBy(p => p.AirTicketConditionCode).ToList();
        }

        public List<JobType> GetJobTypes()
        {
            return _context.JobType.OrderBy(p => p.JobTypeCode).ToList();
        }

        public List<Currency> GetCurrencies()
        {
            return _context.Currency.OrderBy(p => p.CurrencyCode).ToList();
        }

        public List<HRStatus> GetHRStatus()
        {
            return _context.Set<HRStatus>().OrderBy(p => p.HrstatusCode).ToList();
        }

        public List<EmployeeGrade> GetEmployeeGrade()
        {
            return _context.EmployeeGrade.OrderBy(p => p.EmployeeGradeCode).ToList();
        }

        public List<EmailNotificationLog> GetGetEmailNotificationLog()
        {
            return _context.EmailNotificationLog.OrderByDescending(p => p.SendDate).ToList();
        }

        /// <summary>
        /// The settings whose keys are listed in one quoted, comma-separated string such as
        /// 'WFCanShowCost','WFMaxOverTimeHoursCount'. The keys are split out and passed as a list
        /// parameter, never put into the SQL text.
        /// </summary>
        public List<ConfigParameter> GetConfigParameterByConfigKeyListString(string quotedKeys)
        {
            if (string.IsNullOrEmpty(quotedKeys))
            {
                return new List<ConfigParameter>();
            }

            List<string> keys = quotedKeys.Split(',').Select(p => p.Trim().Trim('\'').Trim()).Where(p => p.Length > 0).ToList();
            return _context.ConfigParameter.Where(p => keys.Contains(p.ConfigKey)).ToList();
        }

        #endregion

        #region Request types and privileges

        public List<WfRequestType> GetRequestTypes()
        {
            return _context.WF_RequestType.OrderBy(p => p.RequestTypeId).ToList();
        }

        public WfRequestType GetRequestType(int requestTypeId)
        {
            return new RequestTypeRepo(_context).GetById(requestTypeId, 0);
        }

        /// <summary>
        /// The print form of the request type; 0 when it has none or the type does not exist.
        /// </summary>
        public int GetRequestTypePrint(int requestTypeId)
        {
            return _context.WF_RequestType.Where(p => p.RequestTypeId == requestTypeId).Select(p => p.RequestTypePrint).FirstOrDefault().GetValueOrDefault();
        }

        public List<SecurityPrivilege> GetWorkFlowPrivilage()
        {
            return _context.SecurityPrivilege.OrderBy(p => p.SecurityPrivilegeCode).ToList();
        }

        /// <summary>
        /// True when the privilege is granted to the user.
        /// </summary>
        public bool CheckAuthorization(int userCode, int privilegeCode)
        {
            return _context.SecurityUserPrivilege.Any(p => p.SecurityUserCode == userCode && p.SecurityPrivilegeCode == privilegeCode);
        }

        #endregion

        #region Vacation balances

        /// <summary>
        /// The employee's vacation balances of a balance year, or null.
        /// </summary>
        public EmployeeVacationDue GetEmployeeVacationDue(int year, int employeeCode)
        {
            return _context.EmployeeVacationDue.FirstOrDefault(p => p.DueYear == year && p.EmployeeCode == employeeCode);
        }

        public double GetAnnualBalanceByMonth(int month, EmployeeVacationDue vacationDue)
        {
            return GetBalanceOfMonth(month, vacationDue.AnnualBalance1, vacationDue.AnnualBalance2, vacationDue.AnnualBalance3,
                vacationDue.AnnualBalance4, vacationDue.AnnualBalance5, vacationDue.AnnualBalance6, vacationDue.AnnualBalance7,
                vacationDue.AnnualBalance8, vacationDue.AnnualBalance9, vacationDue.AnnualBalance10, vacationDue.AnnualBalance11,
                vacationDue.AnnualBalance12);
        }

        public double GetDayoffBalanceByMonth(int month, EmployeeVacationDue vacationDue)
        {
            return GetBalanceOfMonth(month, vacationDue.DayoffBalance1, vacationDue.DayoffBalance2, vacationDue.DayoffBalance3,
                vacationDue.DayoffBalance4, vacationDue.DayoffBalance5, vacationDue.DayoffBalance6, vacationDue.DayoffBalance7,
                vacationDue.DayoffBalance8, vacationDue.DayoffBalance9, vacationDue.DayoffBalance10, vacationDue.DayoffBalance11,
                vacationDue.DayoffBalance12);
        }

        public double GetHolidayBalanceByMonth(int month, EmployeeVacationDue vacationDue)
        {
            return GetBalanceOfMonth(month, vacationDue.HolidayBalance1, vacationDue.HolidayBalance2, vacationDue.HolidayBalance3,
                vacationDue.HolidayBalance4, vacationDue.HolidayBalance5, vacationDue.HolidayBalance6, vacationDue.HolidayBalance7,
                vacationDue.HolidayBalance8, vacationDue.HolidayBalance9, vacationDue.HolidayBalance10, vacationDue.HolidayBalance11,
                vacationDue.HolidayBalance12);
        }

        // Months 1 to 12 pick their column; a missing value or another month gives 0.
        private static double GetBalanceOfMonth(int month, params double?[] monthBalances)
        {
            return month >= 1 && month <= monthBalances.Length ? monthBalances[month - 1].GetValueOrDefault() : 0;
        }

        #endregion

        #region Promotion and new job conditions

        /// <summary>
        /// The position conditions saved on a promotion request; none when no request is given.
        /// </summary>
        public List<PromotionRequestCondition> GetPromotionPositionConditionEdit(int? promotionRequestCode)
        {
            return _context.WF_PromotionRequestCondition
                .Include(p => p.PositionConditionCodeNavgation).ThenInclude(p => p.ConditionCodeNavgation)
                .Where(p => p.PromotionRequestCode == promotionRequestCode)
                .OrderBy(p => p.PositionConditionCode).ToList();
        }

        /// <summary>
        /// The conditions set up for the position, less those already saved on the request.
        /// </summary>
        public List<PositionCondition> GetPromotionPositionConditionAdd(string positionCode, int? promotionRequestCode)
        {
            var savedConditions = _context.WF_PromotionRequestCondition.Where(p => p.PromotionRequestCode == promotionRequestCode).Select(p => p.PositionConditionCode);
            return _context.PositionCondition.Include(p => p.ConditionCodeNavgation)
                .Where(p => p.PositionCode == positionCode && !savedConditions.Contains(p.PositionConditionCode))
                .OrderBy(p => p.PositionConditionCode).ToList();
        }

        public List<PenaltyCategory> GetPenaltyCategories()
        {
            return _context.PenaltyCategory.OrderBy(p => p.PenaltyCategoryCode).ToList();
        }

        // The penalties given to employees; callers filter and count them in the database.
        public IQueryable<EmployeePenalty> GetPenalties()
        {
            return _context.EmployeePenalty;
        }

        public List<ConditionCategory> GetAllConditionCategory()
        {
            return _context.ConditionCategory.OrderBy(p => p.ConditionCategoryCode).ToList();
        }

        /// <summary>
        /// The conditions chosen on a master request (a new job request).
        /// </summary>
        public List<WfMasterRequestsCondition> GetNewJobRequestCondition(int masterRequestCode)
        {
            return _context.WF_MasterRequestsCondition.Include(p => p.ConditionCodeNavigation)
                .Where(p => p.MasterRequestCode == masterRequestCode)
                .OrderBy(p => p.ConditionCode).ToList();
        }

        /// <summary>
        /// The conditions, with their category, that are neither among requestedConditions nor
        /// already chosen on the master request.
        /// </summary>
        public List<Condition> GetCondition(List<int> requestedConditions, int masterRequestCode)
        {
            return _context.Condition.Include(p => p.ConditionCategoryCodeNavgation)
                .Where(p => !requestedConditions.Contains(p.ConditionCode))
                .Where(p => !_context.WF_MasterRequestsCondition.Any(m => m.MasterRequestCode == masterRequestCode && m.ConditionCode == p.ConditionCode))
                .OrderBy(p => p.ConditionCode).ToList();
        }

        #endregion
    }
}
