/*
 * Supplies the lookup data that each workflow request form needs before the user fills it in. For
 * each request kind, a builder fills a composite DTO from three sources: the employees the acting
 * user may pick, lookup lists read through _unitOfWork repositories, and flags converted from
 * configuration parameters. Most lists are entity collections mapped with _mapper; a few DTOs are
 * projected by hand. Every form builder starts from GetEmployeesByUserPrivilegeOrFullOption, which
 * is defined elsewhere in the class; the bonus form passes true to it, the loan form passes a
 * configured value, and all the others pass false. Nothing is cached between calls, so each
 * builder reads the repositories and configuration afresh.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.AppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Entities.Salary;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        /// <summary>
        /// Finds employees who can stand in for the given employee. A configuration value picks one
        /// organisational field, the employee's own value for that field is fetched, and the search
        /// is narrowed to it. If the configured value matches none of the branches below, no extra
        /// filter is set, and the search uses only EmpCode and LocationCode.
        /// </summary>
        public List<EmployeeDto> GetEmployeesReplacement(int? employeeCode, byte? locationCode)
        {
            EmployeeSearch employeeSearch = new EmployeeSearch();
            employeeSearch.EmpCode = employeeCode;
            employeeSearch.LocationCode = locationCode;

            object vacEmployeeReplacement = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacEmployeeReplacement);
            // The same configured value is passed so the repository returns the employee's value
            // for the chosen field. Convert.ToByte throws if that value is not numeric or lies
            // outside 0 to 255.
            string replacementValue = _unitOfWork.EmployeeRepo.GetEmpInfoByVacReplacement(employeeSearch.EmpCode, Convert.ToByte(vacEmployeeReplacement));

            // Each level has its own list, so the value filters only the configured level.
            employeeSearch.DepartmentCode = new List<string>();
            employeeSearch.SectionCode = new List<string>();
            employeeSearch.DivisionCode = new List<string>();

            // Tells the repository whether the location came from the replacement rule rather than
            // from the caller; only the 92 branch sets it.
            var locationIsReplacement = false;

            // Only one branch runs. For example, a configured value of 31 puts replacementValue
            // into DepartmentCode and leaves DivisionCode and SectionCode empty.
            if (Convert.ToByte(vacEmployeeReplacement) == 30)
            {
                employeeSearch.DivisionCode.Add(replacementValue);
            }
            else if (Convert.ToByte(vacEmployeeReplacement) == 31)
            {
                employeeSearch.DepartmentCode.Add(replacementValue);

            }
            else if (Convert.ToByte(vacEmployeeReplacement) == 32)
            {
                employeeSearch.SectionCode.Add(replacementValue);
            }
            else if (Convert.ToByte(vacEmployeeReplacement) == 92)
            {
                locationIsReplacement = true;
                // Overrides the caller's locationCode. Convert.ToByte throws if replacementValue
                // is not a number from 0 to 255.
                employeeSearch.LocationCode = Convert.ToByte(replacementValue);
            }
            else if (Convert.ToByte(vacEmployeeReplacement) == 93)
            {
                // Org4 to Org9 hold a single value each, unlike the list fields. Configured values
                // 93 to 98 map in order onto Org4 to Org9.
                employeeSearch.Org4 = replacementValue;

            }else if (Convert.ToByte(vacEmployeeReplacement) == 94)
            {
                employeeSearch.Org5 = replacementValue;

            }else if (Convert.ToByte(vacEmployeeReplacement) == 95)
            {
                employeeSearch.Org6 = replacementValue;

            }else if(Convert.ToByte(vacEmployeeReplacement) == 96)
            {
                employeeSearch.Org7 = replacementValue;
            }
            else if(Convert.ToByte(vacEmployeeReplacement) == 97)
            {
                employeeSearch.Org8 = replacementValue;
            }else if (Convert.ToByte(vacEmployeeReplacement) == 98) {
                employeeSearch.Org9 = replacementValue;
            }

            // Read as a boolean and passed on with the country code, so the repository decides how
            // strictly location is applied.
            object locationManadatory = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.LocationManadatory);


            var employees = _unitOfWork.EmployeeRepo.GetEmployeesReplacement(employeeSearch, ApplicationContext.AppConfiguration.CountryCode
                , Convert.ToBoolean(locationManadatory), locationIsReplacement);

            return _mapper.Map<List<EmployeeDto>>(employees);

        }

        /// <summary>
        /// Builds the permission form's lookups. The closing year and month and the months after
        /// the closing month let the client limit which periods can be chosen.
        /// </summary>
        public PermissionRequestAllCommonDto GetAllCommonPermissionRequest(int actionBy)
        {
            PermissionRequestAllCommonDto permissionRequestAllCommonDto = new PermissionRequestAllCommonDto();

            permissionRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy,false);
            permissionRequestAllCommonDto.TimePermissionsKindListDto = GetTimePermissionsKind();
            permissionRequestAllCommonDto.TimePermissionsTypeListDto = GetTimePermissionsType();
            permissionRequestAllCommonDto.InsteadOFTimeSignListDto = GetInsteadTimeSign();
            permissionRequestAllCommonDto.PartShiftListDto = GetPartShift();
            permissionRequestAllCommonDto.MissionPlaceListDto = GetMissionPlace();

            permissionRequestAllCommonDto.MonthsListDto = GetMonths();
            permissionRequestAllCommonDto.YearsListDto = GetYears();
            permissionRequestAllCommonDto.MonthsAfterClosingMonth = GetMonthsAfterClosingMonth();
            permissionRequestAllCommonDto.ClosingYear = GetClosingYear();
            permissionRequestAllCommonDto.ClosingMonth =  GetClosingMonth();
            // If the stored configuration value is a string, it must read true or false, or
            // Convert.ToBoolean throws.
            permissionRequestAllCommonDto.ViewInsteadOFTimeSignAndForPartNo = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFViewInsteadOFTimeSignAndForPartNo));
            return permissionRequestAllCommonDto;
        }

        /// <summary>
        /// Builds the combined vacation form. Mission places depend on the acting user's own
        /// employee record.
        /// </summary>
        public CombinedVacationRequestAllCommonDto GetAllCommonCombinedVacationRequest(int actionBy)
        {
            var combinedVacationRequestModelDto = new CombinedVacationRequestAllCommonDto();

            combinedVacationRequestModelDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            combinedVacationRequestModelDto.VacationTypeListDto = GetVacationType();
            var emp = _unitOfWork.SecurityUserRepo.GetEmployeeByUserCode(actionBy);
            // When the user code has no linked employee, MissionPlaceListDto keeps its default
            // value instead of being filled.
            if (emp != null)
            {
                combinedVacationRequestModelDto.MissionPlaceListDto = GetMissionPlaceByLevel(emp.EmployeeCode);
            }
            // Each of these four flags is read with its own configuration lookup and converted to
            // a boolean for the client.
            combinedVacationRequestModelDto.HaveDisclaimer = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFHaveDisclaimer));
            combinedVacationRequestModelDto.AirTicketRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFAirTicketRequired));
            combinedVacationRequestModelDto.SalaryAdvanceRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFSalaryAdvanceRequired));
            combinedVacationRequestModelDto.HideSettlementBalance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.HideFinalConsumptionAndSettlementBalance));

            return combinedVacationRequestModelDto;
        }

        /// <summary>
        /// Builds the loan form. Which employees are offered depends on the
        /// WFDisplayEmployeeFinancialPrivilege configuration value, not on a fixed flag.
        /// </summary>
        public LoanRequestAllCommonDto GetAllCommonLoanRequest(int actionBy)
        {
            LoanRequestAllCommonDto loanRequestAllCommonDto = new LoanRequestAllCommonDto();

            var displayEmployeeFinancialPrivilege = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFDisplayEmployeeFinancialPrivilege);

            var employees = GetEmployeesByUserPrivilegeOrFullOption(actionBy, Convert.ToBoolean(displayEmployeeFinancialPrivilege));

            loanRequestAllCommonDto.EmployeeLookupListDto = employees;
            loanRequestAllCommonDto.LoanTypeListDto = GetLoanType();
            // Only months after the closing month are offered. The closing year is read straight
            // from WfCommenRepo here, while the permission form uses GetClosingYear.
            loanRequestAllCommonDto.MonthsListDto = GetMonthsAfterClosingMonth();
            loanRequestAllCommonDto.ClosingYear = _unitOfWork.WfCommenRepo.GetClosingYear();
            return loanRequestAllCommonDto;
        }

        public RenewContractRequestAllCommonDto GetAllCommonRenewContractRequest(int actionBy)
        {
            RenewContractRequestAllCommonDto renewContractRequestAllCommonDto = new RenewContractRequestAllCommonDto();

            renewContractRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            // Only contracts whose Closed flag is false are offered, projected by hand into four
            // fields instead of through the mapper.
            renewContractRequestAllCommonDto.Contracts = _unitOfWork.WfCommenRepo.GetContracts().Where(x => x.Closed == false)
                .Select(x => new ContractDto()
                {
                    ContractCode = x.ContractCode,
                    ArabicName = x.ArabicName,
                    Name = x.Name,
                    Period = x.Period,
                }).ToList();

            return renewContractRequestAllCommonDto;
        }

        /// <summary>
        /// Builds the social care form from the employee lookup and the full social care list.
        /// </summary>
        public SocialCareRequestAllCommonDto GetAllCommonSocialCareRequest(int actionBy)
        {
            SocialCareRequestAllCommonDto socialCareRequestAllCommonDto = new SocialCareRequestAllCommonDto();

            socialCareRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            socialCareRequestAllCommonDto.SocialCareListDto = GetAllSocialCare();
            return socialCareRequestAllCommonDto;
        }

        /// <summary>
        /// Maps every loan type without filtering.
        /// </summary>
        public List<LoanTypeDto> GetLoanType()
        {
            var loanTypes = _unitOfWork.LoanTypeRepo.GetAll();

            return _mapper.Map<List<LoanTypeDto>>(loanTypes);
        }
        /// <summary>
        /// Builds the fingerprint form from the employee lookup, the direction types and the
        /// fingerprint types.
        /// </summary>
        public FingerPrintRequestAllCommonDto GetAllCommonFingerPrintRequest(int actionBy)
        {
            FingerPrintRequestAllCommonDto fingerPrintRequestAllCommonDto = new FingerPrintRequestAllCommonDto();

            fingerPrintRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            fingerPrintRequestAllCommonDto.DirectionTypeDto = GetDirectionTypes();
            fingerPrintRequestAllCommonDto.FingerPrintTypeDto = GetFingerPrintType();
            return fingerPrintRequestAllCommonDto;
        }

        /// <summary>
        /// The bonus form is the only builder here that passes a fixed true to the employee lookup.
        /// </summary>
        public BonusRequestAllCommonDto GetAllCommonBonusesRequest(int actionBy)
        {
            BonusRequestAllCommonDto bonusRequestAllCommonDto = new BonusRequestAllCommonDto();

            bonusRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, true);
            bonusRequestAllCommonDto.BonusTypeDto = GetBonusTypes();
            return bonusRequestAllCommonDto;
        }

        /// <summary>
        /// Builds the change-employee-data form with the current data of every employee the user
        /// may act on, so the client can show old values next to the new ones.
        /// </summary>
        public ChangeEmployeeDataRequestAllCommonDto GetAllCommonChangeEmployeeDataRequest(int actionBy)
        {
            ChangeEmployeeDataRequestAllCommonDto changeEmployeeDataRequestAllCommonDto = new ChangeEmployeeDataRequestAllCommonDto();
            // Only the codes are kept, so the current records can be loaded in one repository
            // call.
            List<int> listEmpByAction = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false)
                                                .Select(x => x.EmployeeCode).ToList();
            List<DAL.Workflow.Models.EmployeeInfo> employeeOldData = _unitOfWork.WfCommenRepo.GetEmployeeOldData(listEmpByAction);
            // Display names get the code as a prefix. For example, code 1024 and name Sam give
            // "1024 - Sam", in both the English and the Arabic name.
            changeEmployeeDataRequestAllCommonDto.EmployeeOldDataDto = employeeOldData.Select(s => new EmployeeRequestDataDto()
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode.ToString() + " - " + s.Name,
                Arabic_Name = s.EmployeeCode.ToString() + " - " + s.Arabic_Name,
                BirthDate = s.BirthDate,
                BankCode = s.BankCode,
                BankAccountNumber = s.BankAccountNumber,
                ArabicFullAddress = s.ArabicFullAddress,
                EngFullAddress = s.EngFullAddress,
                EMail = s.EMail,
                Mobile = s.Mobile,
                MaritalCode = s.MaritalCode,
                ExtensionNumber = s.ExtensionNumber
            }).ToList();

            changeEmployeeDataRequestAllCommonDto.EmployeeDataTypeListDto = GetEmployeeDataType();
            changeEmployeeDataRequestAllCommonDto.BankListDto = GetBank();
            changeEmployeeDataRequestAllCommonDto.MaritalStatusListDto = GetMaritalStatus();
            return changeEmployeeDataRequestAllCommonDto;
        }

        /// <summary>
        /// Fetches the employee data types from the change-employee-data repository and maps them
        /// to DTOs.
        /// </summary>
        public List<EmployeeDataTypeDto> GetEmployeeDataType()
        {
            var employeeDataTypeList = _unitOfWork.ChangeEmployeeDataRequestRepo.GetEmployeeDataType();

            return _mapper.Map<List<EmployeeDataTypeDto>>(employeeDataTypeList);
        }

        /// <summary>
        /// Maps the bank list for the change-employee-data form.
        /// </summary>
        public List<BankDto> GetBank()
        {
            var bankList = _unitOfWork.WfCommenRepo.GetBank();

            return _mapper.Map<List<BankDto>>(bankList);
        }

        /// <summary>
        /// Maps the marital statuses for the change-employee-data form.
        /// </summary>
        public List<MaritalStatusDto> GetMaritalStatus()
        {
            var maritalStatusList = _unitOfWork.WfCommenRepo.GetMaritalStatus();

            return _mapper.Map<List<MaritalStatusDto>>(maritalStatusList);
        }

        /// <summary>
        /// Reads all eleven overtime settings in one repository call and converts each to its typed
        /// property. Single throws if a key is missing or comes back twice, so the key string and
        /// the property list must stay in step.
        /// </summary>
        OverTimeRequestConfigParameter GetOverTimeRequestConfigParameter()
        {
            // A quoted, comma-separated key list handed to the repository as one string. A key
            // added below must also be added here, and each ConfigParametersKeys member name must
            // equal the stored key, because the lookups compare against nameof.
            var configKey = "'WFMinOverTimeHoursCount','WFMaxOverTimeHoursCount','WFStartPeriodTransaction','WFMethodOFCalculateOvertime','WFChangeOvertimeTrack','WFOverTimeHoursCountForChangeTrack','WFCanShowCost','WFDependsOnTheMonthOfClosure','WFRequstOverTimeBeforeToday','WFDisplayOverTimeRequestToDate','WFOverTimeNumberShiftHours'";

            List<ConfigParameter> appConfigParameterList = _unitOfWork.WfCommenRepo.GetConfigParameterByConfigKeyListString(configKey);

            // Three values are read as Int32 and three as Double; the rest are booleans.
            // Convert.ToInt32 throws on a stored string such as "2.5", so the integer keys must
            // hold whole numbers.
            return new OverTimeRequestConfigParameter
            {
                WFMinOverTimeHoursCount = Convert.ToInt32(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFMinOverTimeHoursCount)).ConfigValue),
                WFMaxOverTimeHoursCount = Convert.ToDouble(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFMaxOverTimeHoursCount)).ConfigValue),
                WFStartPeriodTransaction = Convert.ToInt32(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFStartPeriodTransaction)).ConfigValue),
                WFMethodOFCalculateOvertime = Convert.ToInt32(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFMethodOFCalculateOvertime)).ConfigValue),
                WFChangeOvertimeTrack = Convert.ToBoolean(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFChangeOvertimeTrack)).ConfigValue),
                WFOverTimeHoursCountForChangeTrack = Convert.ToDouble(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFOverTimeHoursCountForChangeTrack)).ConfigValue),
                WFCanShowCost = Convert.ToBoolean(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFCanShowCost)).ConfigValue),
                WFDependsOnTheMonthOfClosure = Convert.ToBoolean(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFDependsOnTheMonthOfClosure)).ConfigValue),
                WFRequstOverTimeBeforeToday = Convert.ToBoolean(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFRequstOverTimeBeforeToday)).ConfigValue),
                WFDisplayOverTimeRequestToDate = Convert.ToBoolean(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFDisplayOverTimeRequestToDate)).ConfigValue),
                WFOverTimeNumberShiftHours = Convert.ToDouble(appConfigParameterList.Single(p => p.ConfigKey == nameof(ConfigParametersKeys.WFOverTimeNumberShiftHours)).ConfigValue),
            };
        }
       
        /// <summary>
        /// Builds the overtime form's lookup lists, then adds flags taken from the overtime
        /// settings.
        /// </summary>
        public OverTimeRequestAllCommonDto GetAllCommonOverTimeRequest(int actionBy)
        {
            OverTimeRequestAllCommonDto oversTimeRequestAllCommonDto = new OverTimeRequestAllCommonDto()
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false),
                OverTimeTypeListDto = GetOvertimeType(),
                AllowanceTypeListDto = GetAllowanceType(),
                CostCenterListDto = GetCostCenter(),
                OvertimeDependOnTypeListDto = GetOvertimeDependOnType(),
            };

            // All eleven settings are loaded, but this form only uses three of them.
            OverTimeRequestConfigParameter overTimeRequestConfigParameter = GetOverTimeRequestConfigParameter();

            oversTimeRequestAllCommonDto.CanShowCost = overTimeRequestConfigParameter.WFCanShowCost;
            // True only when the configured calculation method equals 59.
            oversTimeRequestAllCommonDto.IsOpenEgyptianLow = overTimeRequestConfigParameter.WFMethodOFCalculateOvertime == 59;
            oversTimeRequestAllCommonDto.DisplayOverTimeRequestToDate = overTimeRequestConfigParameter.WFDisplayOverTimeRequestToDate;

            // This flag is not among the eleven keys, so it is read with a separate lookup.
            oversTimeRequestAllCommonDto.OverTimeFinalRequired = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFOverTimeFinalRequired));

            return oversTimeRequestAllCommonDto;
        }

        /// <summary>
        /// Maps every overtime type without filtering.
        /// </summary>
        public List<OverTimeTypeDto> GetOvertimeType()
        {
            var overTimeTypes = _unitOfWork.OverTimeTypeRepo.GetAll();
           return _mapper.Map<List<OverTimeTypeDto>>(overTimeTypes);
        }

        /// <summary>
        /// Returns the loan type's category, its editing and guarantor options, and, for split
        /// loans, a template line for each split part.
        /// </summary>
        public LoanTypeWithCustomDetialsDto GetLoanTypeDetails(int loanTypeCode)
        {
            LoanType loanType = _unitOfWork.LoanTypeRepo.GetById(loanTypeCode);
            // Only the first detail row is used. Indexing throws if the loan type has no detail
            // rows, and an unknown code fails earlier because loanType is then used without a
            // check.
            LoanTypeDetials loanTypeDetails = loanType.LoanTypeDetialsNavigation.ToList()[0];

            LoanTypeWithCustomDetialsDto loanTypeWithCustomDetialsDto = new LoanTypeWithCustomDetialsDto();
            loanTypeWithCustomDetialsDto.LoanTypeCategoryCode = (int)loanType.LoanCategoryCode;
            loanTypeWithCustomDetialsDto.CanEditLoanDate = loanTypeDetails.CanEditLoanDate;
            loanTypeWithCustomDetialsDto.DisplayMonthToStartLoanDeduct = loanTypeDetails.DisplayMonthToStartLoanDeduct;
            loanTypeWithCustomDetialsDto.HasGuarantor = loanTypeDetails.HasGuarantor;
            loanTypeWithCustomDetialsDto.IsSplitLoan = loanType.IsSplitLoan;


            // For a loan type that is not split, LoanTypeSplit is not set at all.
            if (loanType.IsSplitLoan)
            {
                // Installment parts keep their configured maximum, with count, year and period
                // left at 0 for the user to fill in. A non-installment part is fixed to one
                // installment in the current year and month, so MaxInstallmentsCount and
                // InstallmentsCount are both 1.
                loanTypeWithCustomDetialsDto.LoanTypeSplit = loanType.LoanTypeSplitNavigation.Select(x => new Models.Workflow.FinancialRequests.Dto.LoanRequestSplitDetailDto()
                {
                    LoanPercentage = x.LoanPercentage,
                    CalculateNumber = x.CalculateNumber,
                    IsInstallment = x.IsInstallment,
                    MaxInstallmentsCount = (x.IsInstallment == true) ? x.MaxInstallmentsCount : 1,
                    InstallmentsCount = (x.IsInstallment == true) ? 0 : 1,
                    PYear = (x.IsInstallment == true) ? 0 : DateTime.Now.Year,
                    Period = (x.IsInstallment == true) ? 0 : DateTime.Now.Month,
                }).ToList();
            }

            return loanTypeWithCustomDetialsDto;
        }

        /// <summary>
        /// Maps the cost centers used by the overtime form.
        /// </summary>
        public List<CostCenterDto> GetCostCenter()
        {
            var costCenter = _unitOfWork.WfCommenRepo.GetCostCenter();

            return _mapper.Map<List<CostCenterDto>>(costCenter);
        }

        /// <summary>
        /// Comes from the static Helper.LookupResources, not from the database.
        /// </summary>
        public List<LookupDto> GetOvertimeDependOnType()
        {
            return Helper.LookupResources.GetOvertimeDependOnType();
        }

        /// <summary>
        /// Also a static list from Helper.LookupResources.
        /// </summary>
        public List<LookupDto> GetAllowanceType()
        {
            return Helper.LookupResources.GetAllowanceType();
        }
        
        // load profile indicators data start
        public GetAllCommonProfileDto GetAllCommonProfile(int actionBy)
        {
            // Months come straight from Helper.LookupResources here, while the permission form
            // calls GetMonths. Years are given both as a full list and as a default list.
            GetAllCommonProfileDto profileDto = new GetAllCommonProfileDto();

            profileDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            profileDto.MonthsListDto = Helper.LookupResources.GetMonths();
            profileDto.YearsListDto = GetYears();
            profileDto.YearsDefaultListDto = GetDefaultYears();
            profileDto.ListCalculationNumber = GetCalculationNumber();
            profileDto.VacationTypeListDto = GetVacationTypeNotClose();
            profileDto.TimePermissionsTypeListDto = GetPermissionTypesByPayrollConfig();

            return profileDto;
        }

        /// <summary>
        /// Returns the numbers 1 to N, where N is the ClosingTransactionNumber setting. For
        /// example, 3 gives [1, 2, 3]. Zero or a negative value gives an empty list.
        /// </summary>
        public List<int> GetCalculationNumber()
        {
            var listCalculationNumber = new List<int>();
            var calculationNumber = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.ClosingTransactionNumber));

            if (calculationNumber > 0)
            {
                for (int i = 1; i <= calculationNumber; i++)
                {
                    listCalculationNumber.Add(i);
                }
            }

            return listCalculationNumber;
        }
        // load profile indicators data end


        // load attachment data start

        public List<WfMasterRequestDto> GetMasterRequestNumbersByIdz(List<int> masterRequestCodes)
        {
            // Returns only the code and the request number for each of the given master request
            // codes.
            var masterRequestsNumbers = _unitOfWork.MasterRequestRepo.GetMasterRequestNumbersByIdz(masterRequestCodes);
            return masterRequestsNumbers.Select(p => new WfMasterRequestDto
            {
                MasterRequestCode = p.MasterRequestCode,
                MasterRequestNo = p.MasterRequestNo
            }).ToList();
        }

        public List<WfMasterRequestDto> GetMasterRequestNumbersByRequestType(int requestType)
        {
            // Same projection as the method above, selected by request type instead of by codes.
            var masterRequestsNumbers = _unitOfWork.MasterRequestRepo.GetMasterRequestNumbersByRequestType(requestType);
            return masterRequestsNumbers.Select(p => new WfMasterRequestDto
            {
                MasterRequestCode = p.MasterRequestCode,
                MasterRequestNo = p.MasterRequestNo
            }).ToList();
        }

        // load attachment data end


        public PenaltyRequestAllCommonDto GetAllCommonPenaltyRequest(int actionBy)
        {
            // Builds the penalty form from the employee lookup and the formatted penalty list.
            PenaltyRequestAllCommonDto penaltyRequestAllCommonDto = new PenaltyRequestAllCommonDto();

            penaltyRequestAllCommonDto.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            penaltyRequestAllCommonDto.PenaltiesListDto = GetPenaltiesList();
            return penaltyRequestAllCommonDto;
        }

        public List<PenaltiesListDto> GetPenaltiesList()
        {
            // Names are built by hand in both languages. For example, code 7 with name Warning
            // gives "(7_Warning )", with the space before the closing bracket as written.
            return _unitOfWork.PenaltyTypeRepo.GetAll()
                .Select(s => new PenaltiesListDto()
                {
                    PenaltyCode = s.PenaltyCode,
                    Name = "(" + s.PenaltyCode.ToString() + "_" + s.Name + " )",
                    Arabic_Name = "(" + s.PenaltyCode.ToString() + "_" + s.Arabic_Name + " )"
                }).ToList();
        }

        public List<PromotionReasonDto> GetPromotionResons()
        {
            // The result is turned into a list before mapping, so the mapper works on loaded data.
            var promotionResons = _unitOfWork.WfCommenRepo.GetPromotionResons().ToList();

            return _mapper.Map<List<PromotionReasonDto>>(promotionResons);

        }
        public List<LocationDto> GetLocations()  
        {
            // Same pattern as above: locations are listed, then mapped to DTOs.
            var locations = _unitOfWork.WfCommenRepo.GetLocations().ToList();

            return _mapper.Map<List<LocationDto>>(locations);

        }

    }
}
