/*
 * Builds the lookup bundles that workflow request forms load: promotion, introduction letter,
 * compensation for a day of rest, card, general, vehicle and resignation. Each GetAll…Common
 * method takes the acting user's code, fills its employee list through
 * GetEmployeesByUserPrivilegeOrFullOption, and adds lists read from repositories on _unitOfWork.
 * Those lists are either mapped with _mapper or projected by hand. Some forms also get flags read
 * from configuration parameters with Convert.ToBoolean. The smaller helpers are also public on
 * their own, and AppConfiguration.CurrentLanguage decides whether Arabic or English names go into
 * the projected DTOs.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using SST.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Models;
using SST.ExtensionMethods;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        /// <summary>
        /// Seeds the promotion form from the acting user's own employee record. Its location code
        /// picks the sections, its section the positions, its position the conditions, and its
        /// employee code the penalty counts and current salary items. The employee list is
        /// requested with the full option set to true, unlike the other forms in this class. The
        /// employee is dereferenced without a null check, so the acting user must resolve to an
        /// employee.
        /// </summary>
        public PromotionRequestAllCommonDto GetAllPromotionRequestAllCommon(int actionBy)
        {
            var result = new PromotionRequestAllCommonDto();
            var EmployeeLookupList = GetEmployeesByUserPrivilegeOrFullOption(actionBy, true);
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            var LocationList = GetLocations();
            var LevelList = GetLeveles();
            // An employee with no location code asks for sections of location 0, because
            // GetValueOrDefault turns null into 0.
            var SectionList = GetUserSectionsByLocation(actionBy, employee.LocationCode.GetValueOrDefault());

            result.EmployeeLookupListDto = EmployeeLookupList;
            result.LocationListDto = LocationList;
            result.SectionListDto = SectionList;
            result.LevelListDto = LevelList;

            result.PositionListDto = GetPositionsBySection(employee.SectionCode);
            result.CostCenterListDto = GetCostCenter();
            result.PromotionReasonListDto = GetPromotionResons();
            result.PromotionRequestConditionDto = GetPromotionPositionCondition(employee.PositionCode);
            result.PromotionPenaltyCategoryDto = GetPromotionPenalty(employee.EmployeeCode);
            result.SalaryItemDetailDto = GetAllSalaryDetails();
            // A null request code sends GetPromotionEmpSalaryDetails down its branch for the
            // employee's current salary, not saved request amounts.
            result.SalaryItemDto = GetPromotionEmpSalaryDetails(employee.EmployeeCode, null);
            // Convert.ToBoolean turns a null configuration value into false, and a text value must
            // read True or False in any letter case.
            result.ShowConfirmedApproval = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFPromotionShowConfirmedApproval));
            return result;
        }

        /// <summary>
        /// Unlike the promotion form, the employee list here is requested without the full option,
        /// and letter types and authorities are mapped straight from the introduction letter
        /// repository.
        /// </summary>
        public IntroductionLetterRequestAllCommonDto GetAllIntroductionLetterRequestAllCommon(int actionBy)
        {
            var result = new IntroductionLetterRequestAllCommonDto();

            var EmployeeLookupList = GetEmployeesByUserPrivilegeOrFullOption(actionBy);
            var letterType = _unitOfWork.IntroductionletterRequestRepo.GetletterTypes();
            var letterAuthority = _unitOfWork.IntroductionletterRequestRepo.GetLetterAuthorities();

            result.EmployeeLookupListDto = EmployeeLookupList;
            result.letterAuthorityDto = _mapper.Map<List<LetterAuthorityDto>>(letterAuthority);
            result.letterTypeListDto = _mapper.Map<List<letterTypeDto>>(letterType);
            return result;
        }

        /// <summary>
        /// userCode is the acting user's code; GetAllPromotionRequestAllCommon passes actionBy.
        /// </summary>
        public List<Models.Workflow.SectionDto> GetUserSectionsByLocation(int userCode, byte locationCode)
        {
            // ToList runs the repository query once, and AutoMapper then maps the in-memory list.
            var entitys = _unitOfWork.WfCommenRepo.GetUserSectionsByLocation(userCode, locationCode).ToList();
            return _mapper.Map<List<Models.Workflow.SectionDto>>(entitys);
        }
        public List<Models.Workflow.DepartmentDto> GetDepartmentByCodes(List<string> departmentCodes)
        {
            var entitys = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(departmentCodes).ToList();
            return _mapper.Map<List<Models.Workflow.DepartmentDto>>(entitys);
        }

        public List<Models.Workflow.BasicData.Dto.PositionDto> GetPositionsBySection(string sectionCode)
        {
            var entitys = _unitOfWork.WfCommenRepo.GetPositionsBySection(sectionCode).ToList();
            return _mapper.Map<List<Models.Workflow.BasicData.Dto.PositionDto>>(entitys);
        }
        public List<LevelDto> GetLeveles()
        {
            var entitys = _unitOfWork.WfCommenRepo.GetLevels().ToList();
            return _mapper.Map<List<LevelDto>>(entitys);
        }

        public List<SalaryItemDetailDto> GetAllSalaryDetails()
        {
            // Bands are projected by hand rather than through AutoMapper. IsEffect is true only
            // when SystemEffect equals 1, so a null SystemEffect becomes 0 and counts as false.
            return _unitOfWork.WfCommenRepo.GetAllBands().ToList().Select(p => new SalaryItemDetailDto
            {
                BandCode = p.BandCode,
                BandNameAr = p.Arabic_Name,
                BandNameEn = p.Name,
                IsEffect = p.SystemEffect.GetValueOrDefault() == 1,
                OutofTotal = p.OutofTotal

            }).ToList();
        }
        /// <summary>
        /// Gives salary rows either for a new promotion, from the employee's current salary, or for
        /// a saved request, from the old and new amounts stored with it.
        /// </summary>
        public List<SalaryItemDto> GetPromotionEmpSalaryDetails(int employeeId, int? promotionRequestCode)
        {
            // A request code of 0 is handled the same as null, meaning no saved request. These
            // rows leave StatusColor and EffectAmountValue at their defaults.
            if (promotionRequestCode == 0 || promotionRequestCode == null)
            {
                return _unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(employeeId, AppConfiguration.CurrentLanguage).Select(e => new SalaryItemDto()
                {
                    BandCode = e.BandCode,
                    ItemValue = e.ItemValue,
                    NewItemValue = e.NewItemValue,
                    ItemName = AppConfiguration.CurrentLanguage == Languages.Arabic ? e.BasisNameAr : e.BasisNameEn,

                }).ToList();
            }
            else
            {
                // Rows are filtered by the request code again after the repository call.
                // StatusColor is "red" only when the amount changed. EffectAmountValue is new
                // minus old, so old 1000 and new 1200 gives 200; lifted nullable arithmetic makes
                // it null when either amount is null.
                return _unitOfWork.PromotionRequestRepo.GetEmpSalaryDetails(promotionRequestCode.GetValueOrDefault()).Where(p => p.PromotionRequestCode == promotionRequestCode).Select(e => new SalaryItemDto()
                {
                    ItemValue = (double?)e.OldAmount,
                    NewItemValue = (double?)e.NewAmount,
                    BandCode = e.BandCode,
                    ItemName = AppConfiguration.CurrentLanguage == Languages.Arabic ? e.BasisCodeNavigation.Arabic_Name : e.BasisCodeNavigation.Name,
                    StatusColor = e.OldAmount == e.NewAmount ? "" : "red",
                    EffectAmountValue = (double?)e.NewAmount - (double?)e.OldAmount
                }).ToList();
            }
        }
        /// <summary>
        /// Builds the condition grid in two passes. First come the rows stored for the request,
        /// then the position's conditions returned by the add query, which are always unselected.
        /// </summary>
        public List<PromotionRequestConditionDto> GetPromotionPositionCondition(string positionCode, int? promotionRequestCode = null)
        {
            var GridList = new List<PromotionRequestConditionDto>();

            var EditList = _unitOfWork.WfCommenRepo.GetPromotionPositionConditionEdit(promotionRequestCode).ToList();
            foreach (var item in EditList)
            {
                // Stored rows are marked selected exactly when a request code was passed. Their
                // names come through two navigation levels, so both navigations must be loaded.
                GridList.Add(new PromotionRequestConditionDto
                {
                    IsSelected = promotionRequestCode.HasValue,
                    PositionConditionCode = item.PositionConditionCode,
                    ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? item.PositionConditionCodeNavgation.ConditionCodeNavgation.Name : item.PositionConditionCodeNavgation.ConditionCodeNavgation.Arabic_Name,
                    IsMandatory = item.PositionConditionCodeNavgation.IsMandatory,
                    PromotionRequestCode = item.PromotionRequestCode,
                    ConditionCategoryCode = item.PositionConditionCodeNavgation.ConditionCodeNavgation.ConditioncategoryCode
                });
            }
            var AddList = _unitOfWork.WfCommenRepo.GetPromotionPositionConditionAdd(positionCode, promotionRequestCode).ToList();
            foreach (var item in AddList)
            {
                // For rows from the add query, the request code becomes 0 when none was given,
                // because of GetValueOrDefault.
                GridList.Add(new PromotionRequestConditionDto
                {
                    IsSelected = false,
                    PositionConditionCode = item.PositionConditionCode,
                    ConditionName = AppConfiguration.CurrentLanguage == Languages.English ? item.ConditionCodeNavgation.Name : item.ConditionCodeNavgation.Arabic_Name,
                    IsMandatory = item.IsMandatory,
                    PromotionRequestCode = promotionRequestCode.GetValueOrDefault(),
                    ConditionCategoryCode = item.ConditionCodeNavgation.ConditioncategoryCode
                });
            }
            return GridList;
        }
        /// <summary>
        /// Counts an employee's recent penalties per penalty category. It returns one row for each
        /// category, including categories with a count of 0.
        /// </summary>
        public List<PromotionPenaltyCategoryDto> GetPromotionPenalty(int? employeeCode)
        {
            var result = new List<PromotionPenaltyCategoryDto>();
            // The configuration value is a number of months, read with Convert.ToInt32. A value of
            // 12 run on a given day sets minDate to the same day one year earlier. Only penalties
            // dated strictly after that instant are counted.
            var penaltyWindowMonths = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFCalculatePenalitesCountForCategory));
            var minDate = DateTime.Now.AddMonths(-penaltyWindowMonths);

            var penaltyCategories = _unitOfWork.WfCommenRepo.GetPenaltyCategories();

            foreach (var item in penaltyCategories)
            {
                var penaltyCategoryCode = item.PenaltyCategoryCode;
                // The penalty codes of each category are looked up one category at a time, and the
                // penalties are then counted against that code list. Each category therefore costs
                // two repository queries.
                var penaltyCodeList = _unitOfWork.PenaltyTypeRepo.GetAll().Where(p => p.PenaltyCategoryCode == penaltyCategoryCode).Select(p => p.PenaltyCode).ToList();
                var count = _unitOfWork.WfCommenRepo.GetPenalties().Count(p => (penaltyCodeList.Contains(p.PenaltyCode.Value) && p.EmployeeCode == employeeCode && p.Date > minDate));
                result.Add(new PromotionPenaltyCategoryDto()
                {
                    PenaltyCategoryName = AppConfiguration.CurrentLanguage == Languages.Arabic ? item.Arabic_Name : item.Name,
                    PenaltyCategoryCode = item.PenaltyCategoryCode,
                    PenaltiesCount = count
                });
            }
            return result;
        }
        /// <summary>
        /// Bundles the lists the day-of-rest compensation form needs. The allowance types depend on
        /// the acting user's level and the current date, and a configuration flag tells the form
        /// whether a comment is mandatory.
        /// </summary>
        public CompensationRequestForADayOfRestAllCommonDto GetAllCommonCompensationRequestForADayOfRest(int actionBy)
        {
            return new CompensationRequestForADayOfRestAllCommonDto()
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy),
                CostCenterListDto = GetCostCenter(),
                CompensationAllowanceTypeListDto = GetCompensationAllowanceTypesList(actionBy),
                AllowanceTypeListDto = GetAllowanceType(),
                FactorTypeListDto=GetFactorTypeList(),
                CompensationCommentMandatory=Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFCompensationCommentMandatory))
            };
        }
        /// <summary>
        /// Returns the allowance types that fit the acting user's level, today's day of week, and
        /// whether today is a holiday.
        /// </summary>
        public List<CompensationAllowanceTypeDto> GetCompensationAllowanceTypesList(int actionBy)
        {
            var employeeLevel = _unitOfWork.EmployeeRepo.GetEmployeeLevelCodeByUserId(actionBy);

            // A user with no employee level gets an empty list, and the type query is not run.
            if (!employeeLevel.HasValue)
                return new List<CompensationAllowanceTypeDto>();

            DateTime dt = DateTime.Now;
            // The .NET DayOfWeek value is converted by DateUtilities.GetDayOfWeek before it is
            // passed to the repository as the day filter.
            int dayOfWeek = DateUtilities.GetDayOfWeek(dt.DayOfWeek);
            int isWeekday = 1;
            // isWeekday starts at 1 and becomes 0 only when CheckHoliday reports the current date
            // as a holiday. The repository receives it as a numeric flag.
            bool isHolidayDay = _unitOfWork.CompensationAllowanceTypeRepo.CheckHoliday(dt);
            
            if(isHolidayDay)
            {
                isWeekday = 0;
            }

            return _unitOfWork.CompensationAllowanceTypeRepo.CompensationAllowanceTypes(isWeekday, employeeLevel.GetValueOrDefault(), dayOfWeek).Select(s => new CompensationAllowanceTypeDto
            {
                CompensationAllowanceTypeCode = s.CompensationAllowanceTypeCode,
                Name = s.Name,
                Arabic_Name=s.Arabic_Name,
                VacationType = s.VacationType,
                AllowanceType = s.AllowanceType,
                ItemNumber = s.ItemNumber,
                Factor = s.Factor,
                FactorTypeCode=s.FactorTypeCode,
                CalculationNumber = s.CalculationNumber,
                IsVisable = s.IsVisable,
                DayOfWeek = s.DayOfWeek,
                CanEditCostCenter=s.CanEditCostCenter,
                BalanceFactorTypeCode=s.BalanceFactorTypeCode
            }).ToList();
        }
        public List<FactorTypeDto> GetFactorTypeList()
        {
            var entitys = _unitOfWork.WfCommenRepo.GetFactorTypes();
            return _mapper.Map<List<FactorTypeDto>>(entitys);
        }
        /// <summary>
        /// Returns factor types and salary bands in one DTO, both mapped with AutoMapper.
        /// GetAllSalaryDetails projects the same bands by hand into a different DTO.
        /// </summary>
        public FactorTypeAndBandSalaryDto GetFactorTypeAndBandSalaryList()
        {
            var dto = new FactorTypeAndBandSalaryDto();
            var factorTypes = _unitOfWork.WfCommenRepo.GetFactorTypes();
            var factorType = _mapper.Map<List<FactorTypeDto>>(factorTypes);
            var bands = _unitOfWork.WfCommenRepo.GetAllBands();
            var bandSalary = _mapper.Map<List<BasisDto>>(bands);
            dto.FactorType = factorType;
            dto.BandSalary = bandSalary;
            return dto;
        }
        /// <summary>
        /// The optional location code is passed unchanged to the repository, which decides how a
        /// null code filters the result.
        /// </summary>
        public List<LocationDto> GetLocations(byte? LocationCode)
        {
            var entitys = _unitOfWork.WfCommenRepo.GetLocation(LocationCode);
            return _mapper.Map<List<LocationDto>>(entitys);
        }
        public Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto GetMaintenanceTypeById(int? MaintenanceTypeCode)
        {
            var entitys = _unitOfWork.WfCommenRepo.GetMaintenanceTypeById(MaintenanceTypeCode);
            return _mapper.Map<Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto>(entitys);
        }
        public List<Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto> GetMaintenanceType()
        {
            var entitys = _unitOfWork.WfCommenRepo.GetMaintenanceType();
            return _mapper.Map<List<Models.Workflow.AdministrativeRequests.Dto.MaintenanceTypeDto>>(entitys);
        }
        public List<LookupDto> GetCardLanguage()
        {
            return LookupResources.GetCardLanguage();
        }
        /// <summary>
        /// Bundles the card form's lists with a configuration flag that tells the form whether the
        /// employee email field can be edited.
        /// </summary>
        public CardRequestAllCommonDto GetAllCardRequestAllCommon(int actionBy)
        {
            return new CardRequestAllCommonDto()
            {
                WFEmployeeEmailIsNotEditable = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFEmployeeEmailIsNotEditable)),
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy),
                LookupDtoListDto = GetCardLanguage(),
                QuantityListDto = GetAllCardNo()
            };
        }

        public List<LookupDto> GetAllCardNo()
        {
            // Reads the allowed card quantities with a raw Dapper query on the branch connection,
            // not through the unit of work. Each quantity is both the lookup code and its text, so
            // 100 becomes code 100 with name "100".
            return DapperDataLayer.Query<CardNoModel>(ConnectionManager.BranchConnectionString, "select * from WF_CardQuantity", null).ToList().Select(p => new LookupDto
            {
                LookupCode = p.Quantity,
                LookupName = p.Quantity.ToString()
            }).ToList();
        }
        /// <summary>
        /// The general request form gets only the employee list and every general request type.
        /// </summary>
        public GeneralRequestAllCommonDto GetAllCommonGeneralRequest(int actionBy)
        {
            return new GeneralRequestAllCommonDto()
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy),
                GeneralTypeListDto = GetGeneralRequestType()
            };
        }
        public List<GeneralRequestTypeDto> GetGeneralRequestType()
        {
            var entitys = _unitOfWork.GeneralRequestTypeRepo.GetAll();
            return _mapper.Map<List<GeneralRequestTypeDto>>(entitys);
        }
        /// <summary>
        /// The vehicle request form gets the employee list, the directions and the vehicle types,
        /// each mapped with AutoMapper.
        /// </summary>
        public VehicleRequestAllCommonDto GetAllVehicleRequestAllCommon(int actionBy)
        {
            return new VehicleRequestAllCommonDto()
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy),
                directionDto = GetDirections(),
                VehicleTypeDto = GetVehicleTypes(),
            };
        }
        public List<DirectionDto> GetDirections()
        {
            var entitys = _unitOfWork.WfCommenRepo.GetDirections();
            return _mapper.Map<List<DirectionDto>>(entitys);
        }
        public List<VehicleTypeDto> GetVehicleTypes()
        {
            var entitys = _unitOfWork.WfCommenRepo.GetVehicleTypes();
            return _mapper.Map<List<VehicleTypeDto>>(entitys);
        }

        /// <summary>
        /// Vacation balances are computed for the acting user's own employee as of ActionDate, not
        /// for an employee picked on the form. The employee is dereferenced without a null check.
        /// </summary>
        public ResignationRequestAllCommonDto GetAllCommonResignationRequest(int actionBy, DateTime ActionDate)
        {
            var result = new ResignationRequestAllCommonDto();

            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);

            result.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy);
            result.ResignationReasonListDto = GetResignationReasons();

            result.VacationBalanceDto = new VacationBalanceDto();
            // Only the annual, day-off and holiday balances are copied into a new
            // VacationBalanceDto, so any other members of the returned balance are dropped.
            var balance = GetEmployeeVacationBalanceForResignation(employee.EmployeeCode, ActionDate);
            result.VacationBalanceDto.AnnualBalance = balance.AnnualBalance;
            result.VacationBalanceDto.DayoffBalance = balance.DayoffBalance;
            result.VacationBalanceDto.HolidayBalance = balance.HolidayBalance;
            // This configuration flag is passed to the form as IsThereDisclaimerRequest, read with
            // Convert.ToBoolean so a null value gives false.
            result.IsThereDisclaimerRequest = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFAddDisclaimerRequestAfterResignationApproval));
            return result;
        }

        public List<ResignationReasonDto> GetResignationReasons()
        {
            var entitys = _unitOfWork.ResignationReasonRepo.GetAll();
            return _mapper.Map<List<ResignationReasonDto>>(entitys);
        }
    }
}
