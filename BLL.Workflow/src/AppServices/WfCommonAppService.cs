/*
 * Answers workflow lookup and employee queries. Each public method calls a repository on the
 * injected unit of work, then either maps the entities to DTO lists through AutoMapper or builds
 * the DTOs by hand. The only shared state is the two injected dependencies; the class keeps no
 * per-call state. Several methods read string configuration values and convert them with Convert.
 * Others pick names by the configured language, put a code-0 "All" entry at the front, or build
 * year lists from the system clock and a configured start year.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        #region Custom Code
        /// <summary>
        /// Turns repository entities into DTOs for the methods that do not build their DTOs by
        /// hand.
        /// </summary>
        private readonly IMapper _mapper;
        /// <summary>
        /// Gives access to every repository and configuration value used here; all methods share
        /// it.
        /// </summary>
        private readonly DAL.Workflow.IUnitOfWork _unitOfWork;
        /// <summary>
        /// Only stores the dependencies and checks neither, so a null dependency fails at its first
        /// use.
        /// </summary>
        public WfCommonAppService(DAL.Workflow.IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;

        }

        #endregion

        #region Properties

        public LogData LogData { get; set; }
        #endregion

        public List<AcademicTrackTypeDto> GetAcademicTrackType(int employeeCode, int requestType)
        {
            // Both codes go straight to the repository, which does all the filtering; the mapper
            // then builds the DTO list.
            var result = _unitOfWork.WfCommenRepo.GetAcademicTrackType(employeeCode, requestType);

            return _mapper.Map<List<AcademicTrackTypeDto>>(result);
        }

        public List<SubContractGroupDto> GetSubContractGroupForEmployee(int employeeId, int requestTypeId, DateTime requestDate)
        {
            var result = _unitOfWork.WfCommenRepo.GetSubContractGroupForEmployee(employeeId, requestTypeId, requestDate);

            return _mapper.Map<List<SubContractGroupDto>>(result);
        }

        public List<AssignmentDto> GetAssignmentForEmployee(int employeeId, int subContractGroupCode)
        {
            // Each assignment's labels need a section lookup per language, so n assignments cost
            // 2n section queries. For example, serial 3 in a section named Sales gives "3- ( Sales
            // )". The lookup result is read directly, so every SectionCode must resolve to a
            // section.
            return _unitOfWork.WfCommenRepo.GetAssignmentForEmployee(employeeId, subContractGroupCode).Select(x => new AssignmentDto
            {
                Serial = x.Serial,
                AssignmentName = $"{x.Serial}- ( " + _unitOfWork.WfCommenRepo.GetSectionByCode(x.SectionCode).Name + " )",
                AssignmentName_Arabic = $"{x.Serial}- ( " + _unitOfWork.WfCommenRepo.GetSectionByCode(x.SectionCode).ArabicName + " )"
            }).ToList();
        }

        /// <summary>
        /// الحصول على أنواع الاستئذان
        /// </summary>
        public List<TimePermissionsKindDto> GetTimePermissionsKind()
        {
            var result = _unitOfWork.WfCommenRepo.GetTimePermissionsKind();

            return _mapper.Map<List<TimePermissionsKindDto>>(result);
        }

        /// <summary>
        /// الحصول على أسباب الاستئذان
        /// </summary>
        public List<TimePermissionsTypeDto> GetTimePermissionsType()
        {
            // The permission types are loaded into a list before mapping, so the flag below is set
            // on the mapped DTOs, not on the entities.
            var permissionTypes = _unitOfWork.TimePermissionsTypeRepo.GetPermissionsTypes().ToList();
            var model = _mapper.Map<List<TimePermissionsTypeDto>>(permissionTypes);

            // A null configuration value converts to 0, which turns the flag step off; a
            // non-numeric text throws FormatException.
            int permissionMissionNo = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFPermissionMissionNo));

            // Flags only the type whose code equals the configured number, and the Any check makes
            // sure FirstOrDefault finds it. With the value 5 and types 3, 5 and 7, only type 5
            // gets ShowMissionPlace. A value of zero or below, or no match, leaves every flag as
            // mapped.
            if (permissionMissionNo > 0 && model.Any(x => x.TimePermissionCode == permissionMissionNo))
            {
                model.FirstOrDefault(x => x.TimePermissionCode == permissionMissionNo).ShowMissionPlace = true;
            }
            return model;
        }

        public List<TimePermissionsTypeDto> GetPermissionTypesByPayrollConfig()
        {
            var permissionTypes = _unitOfWork.TimePermissionsTypeRepo.GetPermissionTypesByPayrollConfig();
            var model = _mapper.Map<List<TimePermissionsTypeDto>>(permissionTypes);
            // A code-0 "All Permissions" entry is put at index 0 so it heads the list. A real type
            // with code 0 would appear beside it with the same code.
            TimePermissionsTypeDto newData = new TimePermissionsTypeDto
            {
                TimePermissionCode = 0,
                Name = "All Permissions",
                Arabic_Name = " الكل "
            };
            model.Insert(0, newData);
            return model;
        }

        #region Instead Time Sign

        public List<InsteadOFTimeSignDto> GetInsteadTimeSign()
        {
            var result = _unitOfWork.WfCommenRepo.GetInsteadTimeSign();

            return _mapper.Map<List<InsteadOFTimeSignDto>>(result);
        }
        #endregion

        #region Track

        public List<WfTrackDto> GetBranchTrack(int branchId, int requestTypeId)
        {
            var result = _unitOfWork.WfCommenRepo.GetBranchTrack(branchId, requestTypeId);

            var model = _mapper.Map<List<WfTrackDto>>(result);

            // A null mapping result becomes a NotExistException instead of a null return.
            if (model == null)
                throw new NotExistException(WorkflowCommonRes.MsgEmployeeTrackNotExist);

            return model;
        }

        public WfTrackDto GetEmployeeTrack(int employeeId, int requestTypeId)
        {
            // Maps a single track; a null result raises NotExistException, so callers never
            // receive null.
            var result = _unitOfWork.WfCommenRepo.GetEmployeeTrack(employeeId, requestTypeId, false);

            var model = _mapper.Map<WfTrackDto>(result);

            if (model == null)
                throw new NotExistException(WorkflowCommonRes.MsgEmployeeTrackNotExist);

            return model;
        }

        public TrackAndCostCenterCustomDto GetEmployeeTrackWithCost(int employeeId, int requestTypeId)
        {
            TrackAndCostCenterCustomDto trackAndCostCenterCustomDto = new TrackAndCostCenterCustomDto();
            // Same track lookup as GetEmployeeTrack. The cost center is fetched before the null
            // check, so the bonuses repository is queried even when the method then throws.
            var result = _unitOfWork.WfCommenRepo.GetEmployeeTrack(employeeId, requestTypeId, false);

            var model = _mapper.Map<WfTrackDto>(result);
            trackAndCostCenterCustomDto.trackNavigation = model;


            var costCenter = _unitOfWork.BonusesRequestRepo.GetEmployeeCostCenter(employeeId);
            trackAndCostCenterCustomDto.CostCenter = costCenter;

            if (model == null)
                throw new NotExistException(WorkflowCommonRes.MsgEmployeeTrackNotExist);

            return trackAndCostCenterCustomDto;
        }

        #region branch

        public List<DepartmentDto> GetDepartmentsByBranch(int branchId)
        {
            var result = _unitOfWork.WfCommenRepo.GetDepartmentsByBranch(branchId);
            return _mapper.Map<List<DepartmentDto>>(result);
        }

        /// <summary>
        /// The department code is passed through as given and narrows the sections inside the
        /// branch.
        /// </summary>
        public List<SectionDto> GetSectionsByBranch(int branchId, string departmentCode)
        {
            var result = _unitOfWork.WfCommenRepo.GetSectionsByBranch(branchId, departmentCode);
            return _mapper.Map<List<SectionDto>>(result);
        }

        public List<PositionDto> GetPositionsByBranch(int branchId)
        {
            var result = _unitOfWork.WfCommenRepo.GetPositionsByBranch(branchId);
            return _mapper.Map<List<PositionDto>>(result);
        }
        #endregion

        #region SLA90 Dates
        public WfTrackDto GetEmpTrackOverLoadBudget(int employeeId, int requestTypeId)
        {
            // When no over-budget track is found, an empty DTO is returned instead of throwing, so
            // callers see default TrackId and IsOverloadBudget values.
            var trackwfempOverBudget = _unitOfWork.WfCommenRepo.GetEmpTrackOverLoadBudget(employeeId, requestTypeId);
            if (trackwfempOverBudget == null)
            {
                return new WfTrackDto();
            }

            // Built by hand: Arabic gets TrackName and any other language gets TrackNameEn.
            return new WfTrackDto()
            {
                TrackId = trackwfempOverBudget.TrackId,
                TrackName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic
                    ? trackwfempOverBudget.TrackName
                    : trackwfempOverBudget.TrackNameEn,
                IsOverloadBudget = trackwfempOverBudget.IsOverloadBudget
            };
        }

        #endregion
        #endregion

        #region Lookup

        public List<PartShiftDto> GetPartShift()
        {
            var result = _unitOfWork.WfCommenRepo.GetPartShift();

            return _mapper.Map<List<PartShiftDto>>(result);
        }

        public List<MissionPlaceDto> GetMissionPlace()
        {
            var result = _unitOfWork.WfCommenRepo.GetMissionPlace();

            return _mapper.Map<List<MissionPlaceDto>>(result);
        }

        /// <summary>
        /// الحصول على أنواع الاستئذانات العامة من الجدول الموحد
        /// </summary>
        public List<GeneralTypeDto> GetGeneralType()
        {
            var result = _unitOfWork.WfCommenRepo.GetGeneralType();

            return _mapper.Map<List<GeneralTypeDto>>(result);
        }

        /// <summary>
        /// الحصول على أنواع الإجازات
        /// </summary>
        public List<VacationTypeDto> GetVacationType()
        {
            // The comparison with true keeps only the types offered through the request system.
            var result = _unitOfWork.WfCommenRepo.GetVacationType().Where(a => a.RequestSystem == true).ToList();

            return _mapper.Map<List<VacationTypeDto>>(result);
        }

        /// <summary>
        /// الحصول على أنواع الإجازات التي لا تغلق
        /// </summary>
        public List<VacationTypeDto> GetVacationTypeNotClose()
        {
            // Keeps types whose Closed flag is false. The filter is not materialised here; the
            // mapper enumerates it.
            var result = _unitOfWork.WfCommenRepo.GetVacationType().Where(p => p.Closed == false);
            var list = _mapper.Map<List<VacationTypeDto>>(result);

            // The same code-0 "All" entry pattern as GetPermissionTypesByPayrollConfig, put at the
            // front after mapping.
            var newData = new VacationTypeDto
            {
                VacationCode = 0,
                Name = "All Vacations",
                Arabic_Name = " الكل "
            };

            list.Insert(0, newData);
            return list;
        }

        public List<FingerPrintTypeDto> GetFingerPrintType()
        {
            // Maps every fingerprint type the queryable returns, with no filter.
            var result = _unitOfWork.FingerPrintTypeRepo.GetAllQueryable();

            return _mapper.Map<List<FingerPrintTypeDto>>(result);
        }

        public List<BonusTypeDto> GetBonusTypes()
        {
            var result = _unitOfWork.BonusTypeRepo.GetBonusTypes();

            return _mapper.Map<List<BonusTypeDto>>(result);
        }

        public List<LookupDto> GetDirectionTypes()
        {
            // Comes from a static helper, not from a repository.
            return BLL.Workflow.Helper.LookupResources.GetDirectionTypes();
        }

        /// <summary>
        /// الحصول على أشهر
        /// </summary>

        public List<LookupDto> GetMonths()
        {
            return BLL.Workflow.Helper.LookupResources.GetMonths();
        }

        /// <summary>
        /// الحصول على سنوات
        /// </summary>
        public static List<LookupDto> GetYearForWorkBySeason()
        {
            // Static and uses no instance state. It builds nineteen season labels around the
            // current year, ordered from oldest to newest.
            var list = new List<LookupDto>();

            var currentSeason = new LookupDto
            {
                LookupCode = DateTime.Now.Year,
                LookupName = $"{DateTime.Now.Year} - {DateTime.Now.Year + 1}"
            };

            list.Add(currentSeason);

            // Every entry is offset from this one captured year. For 2024 the codes run from 2015
            // to 2033, and each label reads "year - year+1".
            var code = currentSeason.LookupCode;

            // Each pass puts the season i years earlier at the front and the season i years later
            // at the end, so the order stays ascending. Nine passes add nine seasons on each side
            // of the current one.
            for (int i = 1; i < 10; i++)
            {
                var earlierSeason = new LookupDto
                {
                    LookupCode = code - i,
                    LookupName = $"{code - i} - {code - i + 1}"
                };

                list.Insert(0, earlierSeason);

                var laterSeason = new LookupDto
                {
                    LookupCode = code + i,
                    LookupName = $"{code + i} - {code + i + 1}"
                };

                list.Add(laterSeason);
            }

            return list;
        }

        /// <summary>
        /// الحصول على سنوات
        /// </summary>
        public List<LookupDto> GetYears()
        {
            // WorkBySeason decides the label form; a null value converts to false, which gives
            // single-year labels.
            var workBySeason = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WorkBySeason));

            var list = new List<LookupDto>();
            var SyncYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.SyncYear));

            var currentYear = DateTime.Now.Year;
            // Runs from SyncYear through the current year inclusive; a SyncYear later than the
            // current year gives an empty list. With SyncYear 2021 and a current year of 2023
            // under season mode, the labels are "2021 - 2022", "2022 - 2023" and "2023 - 2024".
            for (int i = SyncYear; i <= currentYear; i++)
            {
                var item = new LookupDto()
                {
                    LookupCode = i,
                    LookupName = workBySeason ? $"{i} - {i + 1}" : $"{i}"
                };

                list.Add(item);
            }

            return list;
        }

        /// <summary>
        /// الحصول على سنوات افتراضية
        /// </summary>
        public List<LookupDto> GetDefaultYears()
        {
            var list = new List<LookupDto>();
            var SyncYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.SyncYear));

            var maxYear = DateTime.Now.Year + 1; // +1 لأنه يمكن أن يدخل قبل نهاية هذه السنة طلب يتم تطبيقه في السنة الجديدة
            // Unlike GetYears, the labels are always plain years and the range runs one year
            // further. With SyncYear 2022 in 2024, the list is 2022 to 2025.
            for (int i = SyncYear; i <= maxYear; i++)
            {
                var item = new LookupDto()
                {
                    LookupCode = i,
                    LookupName = i.ToString()
                };

                list.Add(item);
            }

            return list;
        }



        /// <summary>
        /// الحصول على أشهر
        /// </summary>
        public List<LookupDto> GetMonthsAfterClosingMonth()
        {
            // The closing month is looked up for the closing year, so the year must be fetched
            // first.
            int year = _unitOfWork.WfCommenRepo.GetClosingYear();
            var month = _unitOfWork.WfCommenRepo.GetClosingMonth(year);

            // No month exceeds 12, so filtering after a December close would give an empty list;
            // the full twelve months are returned instead.
            if (month == 12)//  نهاية السنة المالية
            {
                return BLL.Workflow.Helper.LookupResources.GetMonths();
            }

            // Otherwise only the months after the closing month are offered; a closing month of 4
            // gives months 5 to 12.
            return BLL.Workflow.Helper.LookupResources.GetMonths().Where(p => p.LookupCode > month).ToList();
        }
        /// <summary>
        /// الحصول على سنه الفترة المالية الحالية
        /// </summary>
        public int GetClosingYear()
        {
            var year = _unitOfWork.WfCommenRepo.GetClosingYear();
            var month = _unitOfWork.WfCommenRepo.GetClosingMonth(year);
            // Only the month and day of the current UTC date are used, and they are combined with
            // the closing year.
            var dateTime = System.DateTime.UtcNow;
            // The Hijri year is taken from the closing year combined with today's month and day
            // (February 29 becomes the 28th in a common year). Only the first four characters of
            // the converted text are read, so the conversion must start with a four-digit year.
            int hijriYear = Convert.ToInt32(BLL.Workflow.Helper.DateUtilities
                    .ConvertDateToHijri(new DateTime(year, dateTime.Month, Math.Min(dateTime.Day, DateTime.DaysInMonth(year, dateTime.Month))), 0)
                    .Substring(0, 4));

            // A December close means the closing year is finished, so the next year is reported. A
            // closing of 2023 month 12 gives 2024, and 2023 month 6 gives 2023. The Hijri branch
            // adds one to the converted year in the same way. The conversion runs even when
            // IsHijri is false.
            if (month == 12)//  نهاية السنة المالية
            {
                if (ApplicationContext.AppConfiguration.IsHijri)
                    return hijriYear + 1;
                else
                    return year + 1;
            }
            else
            {
                if (ApplicationContext.AppConfiguration.IsHijri)
                    return hijriYear;
                else
                    return year;
            }
        }

        /// <summary>
        /// الحصول على شهر الفترة المالية الحالية
        /// </summary>
        public int GetClosingMonth()
        {
            // Returns the raw closing month with no year rollover. After a December close it
            // reports 12, while GetClosingYear has already moved on to the next year.
            int year = _unitOfWork.WfCommenRepo.GetClosingYear();

            return _unitOfWork.WfCommenRepo.GetClosingMonth(year);
        }

        /// <summary>
        /// الحصول على بيانات موظفين
        /// </summary>
        public List<EmployeeLookupDto> GetEmployees(int employeeCode)
        {
            // Display names are prefixed with the employee code, so code 105 reads "105 - name" in
            // both languages; CostCenter is copied into CostCenterCode.
            return _unitOfWork.WfCommenRepo.GetEmployees(employeeCode).Select(s => new EmployeeLookupDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode + " - " + s.Name,
                Arabic_Name = s.EmployeeCode + " - " + s.ArabicName,
                PositionCode = s.PositionCode,
                SectionCode = s.SectionCode,
                HiringDate = s.HiringDate,
                HiringDateHijri = s.HiringDateHijri,
                CostCenterCode = s.CostCenter,
            }).ToList();
        }

        #endregion

        #region LookupData


        #region  GetMonthsBetween 11/01/2018
        public int GetMonthsBetween(DateTime from, DateTime to)
        {
            // Swapping the arguments makes the result the same whichever date comes first, and
            // never negative.
            if (from > to) return GetMonthsBetween(to, from);

            // Counts month boundaries by turning each date into a month count. From 2024-01-31 to
            // 2024-03-15, the raw difference is 2.
            var monthDiff = Math.Abs((to.Year * 12) + (to.Month - 1) - ((from.Year * 12) + (from.Month - 1)));

            // Takes off one month when the final month is not complete. In the example, 2024-01-31
            // plus 2 months is 2024-03-31, which is later than 2024-03-15, so the result is 1.
            // From 2024-01-15 to 2024-03-15 it stays 2, unless the time of day in from is later
            // than in to.
            if (from.AddMonths(monthDiff) > to || to.Day < from.Day)
            {
                return monthDiff - 1;
            }
            return monthDiff;
        }




        #endregion

        #region  TestGenderType 11/01/2018
        public bool CheckEmployeeGenderType(int genderTypeCode, int employeeId)
        {
            // A true result matches Male; any other result matches Female. Any other gender code
            // returns false.
            var result = _unitOfWork.EmployeeRepo.GetEmployeeGender(employeeId);


            if (result == true && genderTypeCode == (int)Gender.Male)
            {
                return true;
            }

            if (result != true && genderTypeCode == (int)Gender.Female)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 15/01/2018
        public List<VacationTypeDto> GetVacationTypesByTime()
        {
            var result = _unitOfWork.WfCommenRepo.GetVacationTypesByTime();

            return _mapper.Map<List<VacationTypeDto>>(result);
        }

        public VacationTypeDto GetVacationTypeInfo(int id)
        {
            var result = _unitOfWork.WfCommenRepo.GetVacationTypeInfo(id);

            return _mapper.Map<VacationTypeDto>(result);
        }

        public List<EmployeeDto> GetEmployeesGuarantor(int employeeCode, byte locationCode)
        {
            // The search starts from the given employee and location; the block below adds one
            // scope filter.
            EmployeeSearch EmpSearch = new EmployeeSearch();
            EmpSearch.EmpCode = employeeCode;
            EmpSearch.LocationCode = locationCode;

            // The WFGuarantor value sets the scope level. The same byte goes to
            // GetEmpInfoByWFGuarantor, which returns the employee's unit code at that level.
            var configParameter = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFGuarantor);

            var EmpInfoWFGuarantor = _unitOfWork.EmployeeRepo.GetEmpInfoByWFGuarantor(EmpSearch.EmpCode, Convert.ToByte(configParameter));

            var WFLocationManadatory = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.LocationManadatory);
            // The three code lists start empty so the repository receives non-null lists; at most
            // one of them gets the employee's unit code.
            EmpSearch.DepartmentCode = new List<string>();
            EmpSearch.SectionCode = new List<string>();
            EmpSearch.DivisionCode = new List<string>();
            var useLocationList = false;
            // If the configured value matches no GuarantorKind, no scope filter is added and
            // useLocationList stays false.
            if (Convert.ToByte(configParameter) == (byte)GuarantorKind.Division)
            {
                EmpSearch.DivisionCode.Add(EmpInfoWFGuarantor);
            }
            else if (Convert.ToByte(configParameter) == (byte)GuarantorKind.Department)
            {
                EmpSearch.DepartmentCode.Add(EmpInfoWFGuarantor);
            }
            else if (Convert.ToByte(configParameter) == (byte)GuarantorKind.Section)
            {
                EmpSearch.SectionCode.Add(EmpInfoWFGuarantor);
            }
            else if (Convert.ToByte(configParameter) == (byte)GuarantorKind.Branch)
            {
                // Branch scope searches by a list of locations rather than an org unit, and
                // useLocationList tells the repository to apply that list.
                EmpSearch.LocationCodeList = new List<byte>();
                useLocationList = true;
                // The locations come from the employee code, the given location (0 when it has
                // none) and the location-mandatory flag.
                var locations = _unitOfWork.EmployeeRepo.GetEmpLocations(employeeCode, EmpSearch.LocationCode.GetValueOrDefault(), Convert.ToBoolean(WFLocationManadatory));
                EmpSearch.LocationCodeList.AddRange(locations);
            }
            // The search also takes the configured country code and the same mandatory flag.
            var result = _unitOfWork.EmployeeRepo.GetEmployeesGuarantor(EmpSearch, ApplicationContext.AppConfiguration.CountryCode, useLocationList, Convert.ToBoolean(WFLocationManadatory));

            return _mapper.Map<List<EmployeeDto>>(result);
        }

        public List<ReplacementEmployeeDto> GetEmployeesReplacement(int? employeeCode, int replacementEmployeeCode)
        {
            // A null employee code is treated as 0, both here and in the final filter.
            var replacementEmployeeCodes = _unitOfWork.WfCommenRepo.GetReplacementEmployeeCode(employeeCode.GetValueOrDefault());

            var EmployeesReplacement = _unitOfWork.EmployeeRepo.GetEmployeesByReplacementEmployeeCode(replacementEmployeeCodes);

            var model = EmployeesReplacement.Select(p => new ReplacementEmployeeDto
            {
                EmployeeCode = p.EmployeeCode,
                ReplacementSectionCode = p.SectionCode,
                Name = p.EmployeeCode + " - " + p.Name,
                Arabic_Name = p.EmployeeCode + " - " + p.ArabicName,
            }).ToList();

            #region إضافة البديل الحالي في حالة اختلافه

            // A replacement code above zero stays in the options even when it is not among the
            // allowed replacements. GetById's result is read directly, so that employee must
            // exist.
            if (replacementEmployeeCode > 0)
            {
                var replacementEmployeeCodesFromModel = EmployeesReplacement.Select(x => x.EmployeeCode).ToArray();

                if (!replacementEmployeeCodesFromModel.Contains(replacementEmployeeCode))
                {
                    var replacementEmployee = _unitOfWork.EmployeeRepo.GetById(replacementEmployeeCode);

                    model.Add(new ReplacementEmployeeDto
                    {
                        EmployeeCode = replacementEmployee.EmployeeCode,
                        ReplacementSectionCode = replacementEmployee.SectionCode,
                        Name = replacementEmployee.EmployeeCode + " - " + replacementEmployee.Name,
                        Arabic_Name = replacementEmployee.EmployeeCode + " - " + replacementEmployee.ArabicName
                    });
                }
            }
            #endregion

            // Removes the employee whose code was given, so that employee is never offered as
            // their own replacement, even when it is the current replacement.
            if (model.Count > 0)
            {
                model = model.Where(p => p.EmployeeCode != employeeCode.GetValueOrDefault()).ToList();
            }

            return model;
        }

        public EmployeeInfo GetEmployeeInfo(int employeeCode, int branchId = 0)
        {
            // The current language comes from the application configuration; branchId defaults to
            // 0 and is passed on unchanged.
            return _unitOfWork.EmployeeRepo.GetEmployeeInfo(employeeCode, ApplicationContext.AppConfiguration.CurrentLanguage, branchId);
        }
        #endregion
        #endregion

    }
}
