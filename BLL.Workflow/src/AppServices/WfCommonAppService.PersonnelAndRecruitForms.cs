/*
 * Builds the lookup bundles and single lookups behind the HR workflow request forms: vacation
 * balance, residence, medical insurance, transfer, financial payment, air ticket, back-to-work,
 * new employee and new job. Nearly every method reads through the shared _unitOfWork repositories
 * and turns entities into DTOs with the shared _mapper. The AllCommon methods call the smaller
 * getters and fill one DTO per form, so each getter runs its own query. Several bundles load the
 * caller's own employee record by user code and use its location, position or section to narrow
 * lists. Language and Hijri settings are read from ApplicationContext.AppConfiguration at call
 * time.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        #region Vacation Balance Queries

        /// <summary>
        /// Picks the balance year and month from the Hijri calendar or the Gregorian date,
        /// following AppConfiguration.IsHijri. It loads the employee's vacation-due record for that
        /// year, then reads the annual, day-off and holiday balances for that month from it. A
        /// config flag decides whether the balances are floored to whole days or rounded to three
        /// decimals.
        /// </summary>
        public VacationBalanceDto GetEmployeeVacationBalanceForResignation(int employeeCode, DateTime requestDate)
        {
            // The Hijri string is built even when IsHijri is false; only the Hijri branches below
            // read it.
            string accurateMonthAndYear = DateUtilities.ConvertDateToHijri(requestDate);
            // Expects the Hijri string to start with a four-digit year, e.g. "1445/09/12" gives
            // 1445.
            int montlyBalanceYear = ApplicationContext.AppConfiguration.IsHijri ? Convert.ToInt32(accurateMonthAndYear.Substring(0, 4)) : requestDate.Year;
            // Takes the month from index 5 up to the last slash. For "1445/09/12", LastIndexOf
            // gives 7, so Substring(5, 2) yields "09", which becomes 9.
            int montlyBalanceMonth = ApplicationContext.AppConfiguration.IsHijri ? Convert.ToInt32(accurateMonthAndYear.Substring(5, accurateMonthAndYear.LastIndexOf("/", StringComparison.Ordinal) - 5)) : requestDate.Month;
            // The vacation-due record is keyed by year and employee only. The month is applied
            // later, inside the per-month balance lookups.
            var vacationDue = _unitOfWork.WfCommenRepo.GetEmployeeVacationDue(montlyBalanceYear, employeeCode);

            var result = new VacationBalanceDto();
            // With no record for that year, the DTO comes back with its balances at their defaults
            // and no rounding step runs.
            if (vacationDue == null)
            {
                return result;
            }

            result.AnnualBalance = _unitOfWork.WfCommenRepo.GetAnnualBalanceByMonth(montlyBalanceMonth, vacationDue);
            result.DayoffBalance = _unitOfWork.WfCommenRepo.GetDayoffBalanceByMonth(montlyBalanceMonth, vacationDue);
            result.HolidayBalance = _unitOfWork.WfCommenRepo.GetHolidayBalanceByMonth(montlyBalanceMonth, vacationDue);
            // Convert.ToBoolean treats a null value as false, so a missing parameter falls through
            // to rounding. A non-boolean string throws a FormatException.
            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(
                ConfigParametersKeys.RemoveDecimalPointVacation)))
            {
                // Floor drops any fraction, e.g. 12.75 becomes 12.
                result.AnnualBalance = Math.Floor(result.AnnualBalance);
                result.DayoffBalance = Math.Floor(result.DayoffBalance);
                result.HolidayBalance = Math.Floor(result.HolidayBalance);
            }
            else
            {
                // Math.Round without a MidpointRounding argument rounds midpoints to even, e.g.
                // 12.3456 becomes 12.346.
                result.AnnualBalance = Math.Round(result.AnnualBalance, 3);
                result.DayoffBalance = Math.Round(result.DayoffBalance, 3);
                result.HolidayBalance = Math.Round(result.HolidayBalance, 3);
            }

            return result;
        }

        #endregion Vacation Balance Queries

        #region Residence Request Queries

        /// <summary>
        /// Each list in the residence bundle comes from its own repository call. Divisions are
        /// limited to those of the caller's employees.
        /// </summary>
        public ResidenceRequestAllCommonDto GetAllCommonResidenceRequest(int actionBy)
        {
            return new ResidenceRequestAllCommonDto
            {
                ResidenceTypeListDto = GetResidenceType(),
                DivisionListDto = GetEmployeeDivision(actionBy),
                HRStatusDto = GetHRStatus(),
                TypeResidencyFeesDto = GetTypeResidencyFee(),
            };
        }

        private List<TypeResidencyFeesDto> GetTypeResidencyFee()
        {
            // Only fee types flagged active are kept, and ToList runs the filtered query before
            // mapping.
            var entity = _unitOfWork.TypeResidencyFeeRepo.GetAll().Where(p => p.IsActive == true).ToList();
            return _mapper.Map<List<TypeResidencyFeesDto>>(entity);
        }

        private List<ResidenceTypeDto> GetResidenceType()
        {
            // Unlike the fee types, residence types are returned without any active filter.
            var entity = _unitOfWork.ResidenceTypeRepo.GetAll();
            return _mapper.Map<List<ResidenceTypeDto>>(entity);
        }


        /// <summary>
        /// One user code can map to several employee rows. All of their division codes are gathered
        /// and resolved in a single repository call.
        /// </summary>
        public List<DivisionDto> GetEmployeeDivision(int actionBy)
        {
            var employees = _unitOfWork.WfCommenRepo.GetEmployeesByUserCode(actionBy);
            var division = _unitOfWork.WfCommenRepo.GetDivisionByCods(employees.Select(p => p.DivisionCode).ToList());
            return _mapper.Map<List<DivisionDto>>(division);
        }
        #endregion Residence Request Queries

        #region Medical Insurance Queries

        public List<RelativeTypeDto> GetRelativeType()
        {
            var entity = _unitOfWork.WfCommenRepo.GetRelativeType();
            return _mapper.Map<List<RelativeTypeDto>>(entity);
        }

        public RelativeTypeDto GetRelativeTypeByCode(int relativeTypeCode)
        {
            var entity = _unitOfWork.WfCommenRepo.GetRelativeTypeByCode(relativeTypeCode);
            return _mapper.Map<RelativeTypeDto>(entity);
        }

        public List<MedicalInsuranceRequestStatusDto> GetMedicalInsuranceRequestStatus()
        {
            var entity = _unitOfWork.MedicalInsuranceRequestRepo.GetMedicalInsuranceRequestStatus();
            return _mapper.Map<List<MedicalInsuranceRequestStatusDto>>(entity);
        }

        /// <summary>
        /// Passes false as the second argument of GetEmployeesByUserPrivilegeOrFullOption, as the
        /// transfer and air ticket bundles do. The financial bundles pass true.
        /// </summary>
        public MedicalInsuranceRequestAllCommonDto GetAllCommonMedicalInsuranceRequest(int actionBy)
        {
            return new MedicalInsuranceRequestAllCommonDto
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false),
                RelativeTypeDto = GetRelativeType(),
                MedicalInsuranceRequestStatusDto = GetMedicalInsuranceRequestStatus()
            };
        }

        #endregion Medical Insurance Queries

        #region Transfer Request Queries

        public TransferRequestAllCommonDto GetAllTransferRequestAllCommon(int actionBy)
        {
            var all = new TransferRequestAllCommonDto();
            // 1357 is the privilege code checked here. A true result selects the list that skips
            // the privilege filter.
            var checkAuth = _unitOfWork.WfCommenRepo.CheckAuthorization(actionBy, 1357);
            List<EmployeeLookupDto> employees;
            if (checkAuth)
            {
                employees = GetEmployeesByUserWithoutPrivilege(actionBy);
            }
            else
            {
                employees = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            }

            // The caller must have an employee record, because the lines below dereference it for
            // location, position and section.
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            // Departments come from the employees chosen above, so they follow whichever of the
            // two employee lists was picked.
            var departments = GetDepartmentByCodes(employees.Select(p => p.DepartmentCode).ToList());
            var levels = GetLeveles();
            // A null LocationCode becomes 0 through GetValueOrDefault before the section lookup.
            var sections = GetUserSectionsByLocation(actionBy, employee.LocationCode.GetValueOrDefault());
            var division = GetEmployeeDivision(actionBy);
            var costCenter = GetCostCenter();

            all.EmployeeLookupListDto = employees;
            all.PromotionRequestConditionListDto = GetPromotionPositionCondition(employee.PositionCode, null);
            all.DepartmentListDto = departments;
            all.SectionListDto = sections;
            // Positions are limited to the caller's own section, not to the sections listed above.
            all.PositionListDto = GetPositionsBySection(employee.SectionCode);
            all.LevelListDto = levels;
            all.CostCenterListDto = costCenter;
            all.PromotionReasonListDto = GetPromotionResons();
            all.DivisionListDto = division;
            return all;
        }
        #endregion Transfer Request Queries

        #region Financial
        /// <summary>
        /// Cost centers here come from CostCenterRepo without a filter. The non-HR financial bundle
        /// uses FinancialPaymentRequestRepo instead.
        /// </summary>
        public FinancialPaymentHrRequestAllCommonDto GetAllCommonFinancialPaymentHrRequest(int actionBy)
        {
            return new FinancialPaymentHrRequestAllCommonDto
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, true),
                FinancialPaymentTypeDto = GetFinancialPaymentType(),
                CostCenterDto = GetWFCostCenterForFinancialPaymentHrRequest(),
            };
        }
        public List<FinancialPaymentTypeDto> GetFinancialPaymentType()
        {
            var entities = _unitOfWork.FinancialPaymentTypeRepo.GetAll();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(entities);
        }

        public List<WfCostCenterDto> GetWFCostCenterForFinancialPaymentHrRequest()
        {
            // The query is only enumerated while AutoMapper builds the list, so the database call
            // happens inside the Map call.
            var entities = _unitOfWork.CostCenterRepo.GetAllQueryable();
            return _mapper.Map<List<WfCostCenterDto>>(entities);
        }

        #endregion Financial

        #region Get Email Notification Log

        public List<EmailNotificationLogDto> GetGetEmailNotificationLog()
        {
            var entities = _unitOfWork.WfCommenRepo.GetGetEmailNotificationLog();
            return _mapper.Map<List<EmailNotificationLogDto>>(entities);
        }

        #endregion Get Email Notification Log

        #region RequestTypes
        public List<WfRequestTypeModel> GetRequestTypes()
        {
            // Only the id and the two names are projected. The mapping then turns that lazy
            // sequence into a concrete list.
            var entities = _unitOfWork.WfCommenRepo.GetRequestTypes().Select(x => new WfRequestTypeModel()
            {
                RequestTypeId = x.RequestTypeId,
                RequestTypeName = x.RequestTypeName,
                RequestTypeNameEn = x.RequestTypeNameEn
            });
            return _mapper.Map<List<WfRequestTypeModel>>(entities);
        }

        public WfRequestTypeDto GetRequestType(int requestTypeId)
        {
            var entity = _unitOfWork.WfCommenRepo.GetRequestType(requestTypeId);
            return _mapper.Map<WfRequestType, WfRequestTypeDto>(entity);
        }

        /// <summary>
        /// Returns the repository's integer as it is, with no mapping.
        /// </summary>
        public int GetRequestTypePrint(int requestTypeId)
        {
            return _unitOfWork.WfCommenRepo.GetRequestTypePrint(requestTypeId);
        }
        #endregion

        #region Financial Payment Request

        public List<WfCostCenterDto> GetCostCenterEmployee()
        {
            var entities = _unitOfWork.FinancialPaymentRequestRepo.GetCostCenterEmployee();
            return _mapper.Map<List<WfCostCenterDto>>(entities);
        }

        public List<FinancialPaymentTypeDto> GetFinancialPaymentTypeRelated()
        {
            var entities = _unitOfWork.FinancialPaymentRequestRepo.GetFinancialPaymentTypeRelated();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(entities);
        }

        public List<FinancialPaymentTypeDto> GetFinancialPaymentTypeRelatedForHr()
        {
            var entities = _unitOfWork.FinancialPaymentRequestRepo.GetFinancialPaymentTypeRelatedForHr();
            return _mapper.Map<List<FinancialPaymentTypeDto>>(entities);
        }

        /// <summary>
        /// Same shape as the HR variant, but cost centers and payment types come from the
        /// financial-payment repository's related queries.
        /// </summary>
        public FinancialPaymentRequestAllCommonDto GetAllCommonFinancialPaymentRequest(int actionBy)
        {
            var result = new FinancialPaymentRequestAllCommonDto();
            result.EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, true);
            result.CostCenterDto = GetCostCenterEmployee();
            result.FinancialPaymentTypeDto = GetFinancialPaymentTypeRelated();
            return result;
        }

        /// <summary>
        /// Returns the Arabic name when the current language is Arabic and the English name
        /// otherwise. Any exception from the lookup, the mapping or reading the DTO yields an empty
        /// string.
        /// </summary>
        public string GetEmployeeFoundation(int employeeCode)
        {
            var result = string.Empty;
            try
            {
                var entities = _unitOfWork.FinancialPaymentRequestRepo.GetEmployeeFoundation(employeeCode);
                var dto = _mapper.Map<FoundationDto>(entities);
                result = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic
                    ? dto.Arabic_Name
                    : dto.Name;
            }
            catch (Exception)
            {
                // The assignment is the last step in the try block, so result is still
                // string.Empty whenever this path runs.
                return result;
            }
            return result;
        }
        #endregion Financial Payment Request

        #region Air Ticket

        public List<AirlineDto> GetAirline()
        {
            var entities = _unitOfWork.WfCommenRepo.GetAirline();
            return _mapper.Map<List<AirlineDto>>(entities);
        }

        /// <summary>
        /// Conditions and airlines are mapped inline here instead of going through GetAirline. The
        /// caller's own employee code then drives the airline code and the consumed-ticket lookup
        /// for clientDateTime.
        /// </summary>
        public AirTicketRequestAllCommonDto GetAllCommonAirTicketRequest(int actionBy, DateTime clientDateTime)
        {
            var result = new AirTicketRequestAllCommonDto
            {
                EmployeeLookupListDto = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false),
                AirTicketConditionDto = _mapper.Map<List<AirTicketConditionDto>>(_unitOfWork.WfCommenRepo.GetAirTicketCondition()),
                AirlineDto = _mapper.Map<List<AirlineDto>>(_unitOfWork.WfCommenRepo.GetAirline()),
            };
            var employee = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            result.EmployeeAirlineCode = _unitOfWork.WfCommenRepo.GetAirlineEmplyee(employee.EmployeeCode);
            result.ConsumedAirTicketRequest = GetConsumedAirTicketRequest(employee.EmployeeCode, clientDateTime);
            return result;
        }

        /// <summary>
        /// DateUtilities.GetYearMonthFromDate picks the year and month from the Hijri string or the
        /// Gregorian date, depending on IsHijri. The month fits the byte cast because it lies
        /// between 1 and 12.
        /// </summary>
        public SaveAirTicketDto GetConsumedAirTicketRequest(int employeeCode, DateTime ticketFromDate)
        {
            string arcurateDate = DateUtilities.ConvertDateToHijri(ticketFromDate);
            DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, ticketFromDate, arcurateDate, out int balanceYear, out int balanceMonth);
            var entity = _unitOfWork.AirTicketRequestRepo.GetSaveAirTicketForEmployee(employeeCode, balanceYear, (byte)balanceMonth);
            return _mapper.Map<SaveAirTicketDto>(entity);
        }

        #endregion Air Ticket

        #region BackToWorkRequest

        public BackToWorkRequestAllCommonDto GetAllCommonBackToWorkRequest(int actionBy)
        {
            var result = new BackToWorkRequestAllCommonDto();
            // This value becomes a bool in the next call, so a null value counts as false.
            var mandatory = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.LocationManadatory);

            // The employee query receives the caller's user code, the configured country code and
            // the mandatory flag. Which employees it returns is decided by the repository.
            List<Employee> emp = _unitOfWork.WfCommenRepo.GetEmployeesNotActice(actionBy, ApplicationContext.AppConfiguration.CountryCode, Convert.ToBoolean(mandatory));
            // Display names put the code before the name, e.g. code 1024 with name "X" shows as
            // "1024 - X", in both languages.
            result.EmployeeLookupListDto = emp.Select(s => new EmployeeDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = s.EmployeeCode.ToString() + " - " + s.Name,
                Arabic_Name = s.EmployeeCode.ToString() + " - " + s.ArabicName,
                PositionCode = s.PositionCode,
                SectionCode = s.SectionCode,
                HiringDate = s.HiringDate,
                LocationCode = s.LocationCode.GetValueOrDefault(),
                LevelCode = s.LevelCode
            }).ToList();

            return result;
        }

        #endregion BackToWorkRequest

        #region SecurityPrivilege

        public List<SecurityPrivilegeDto> GetWorkFlowPrivilage()
        {
            var entities = _unitOfWork.WfCommenRepo.GetWorkFlowPrivilage();
            return _mapper.Map<List<SecurityPrivilegeDto>>(entities);
        }
        #endregion SecurityPrivilege

        #region NewEmployeesRequest
        /// <summary>
        /// Sections are narrowed by the requester's location, with a null location treated as 0.
        /// Positions, cost centers and the other lists are unfiltered.
        /// </summary>
        public NewEmployeesRequestAllCommonDto GetAllNewEmployeesRequest(int actionBy)
        {
            var result = new NewEmployeesRequestAllCommonDto();
            var empRequest = _unitOfWork.WfCommenRepo.GetEmployeeByUserCode(actionBy);
            var employees = GetEmployeesByUserPrivilegeOrFullOption(actionBy, false);
            var sectionsDto = GetUserSectionsByLocation(actionBy, empRequest.LocationCode.GetValueOrDefault());
            result.PositionListDto = GetAllPositions();
            result.CostCenterListDto = GetCostCenter();
            result.GeneralTypeListDto = GetGeneralType();
            result.JobTypeListDto = GetJobTypes();
            result.CurrencyListDto = GetCurrencies();
            result.JobStatusListDto = GetRecJobStatus();
            result.SectionListDto = sectionsDto;
            result.EmployeeLookupListDto = employees;
            return result;
        }

        public List<PositionDto> GetAllPositions()
        {
            var entities = _unitOfWork.WfCommenRepo.GetAllPositions();
            return _mapper.Map<List<PositionDto>>(entities);
        }

        public List<JobTypeDto> GetJobTypes()
        {
            var entities = _unitOfWork.WfCommenRepo.GetJobTypes();
            return _mapper.Map<List<JobTypeDto>>(entities);
        }

        public List<CurrencyDto> GetCurrencies()
        {
            var entities = _unitOfWork.WfCommenRepo.GetCurrencies();
            return _mapper.Map<List<CurrencyDto>>(entities);
        }

        /// <summary>
        /// Job statuses come from LookupResources, not from the database.
        /// </summary>
        public List<LookupDto> GetRecJobStatus()
        {
            return LookupResources.GetRecJobStatus();
        }
        #endregion NewEmployeesRequest

        #region

        public List<HRStatusDto> GetHRStatus()
        {
            var entities = _unitOfWork.WfCommenRepo.GetHRStatus();
            return _mapper.Map<List<HRStatusDto>>(entities);
        }
        #endregion

        #region NewJobRequest

        public List<EmployeeGradesDto> GetEmployeeGrade()
        {
            // Only the code and the two names are projected before mapping into the returned list.
            var entities = _unitOfWork.WfCommenRepo.GetEmployeeGrade().Select(x =>
                new EmployeeGradesDto
                {
                    EmployeeGradeCode = x.EmployeeGradeCode,
                    Arabic_Name = x.Arabic_Name,
                    Name = x.Name
                }
                );
            return _mapper.Map<List<EmployeeGradesDto>>(entities);
        }

        public NewJobRequestAllCommonDto GetAllCommonNewJobRequest(int actionBy, DateTime clientDateTime)
        {
            var result = new NewJobRequestAllCommonDto();
            var level = GetLeveles();
            var EmployeeGrades = GetEmployeeGrade();
            var GeneralTypes = GetGeneralType();

            // Conditions are requested for master code 0, which gives the list used by the new job
            // form.
            var masterCode = 0;
            var condition = GetListNewJobCondition(masterCode);
            // Maps a list of NewJobRequestConditionDto onto the same type, which yields a new
            // list.
            var newJobConditionDto = _mapper.Map<List<NewJobRequestConditionDto>>(condition);

            result.LevelListDto = level;
            result.EmployeeGradesListDto = EmployeeGrades;
            result.GeneralTypeListDto = GeneralTypes;
            result.NewJobRequestConditionListDto = newJobConditionDto;

            return result;
        }
        /// <summary>
        /// Both the source and destination types live in the DAL entities namespace, so the generic
        /// arguments are spelled out in full.
        /// </summary>
        public List<DAL.Workflow.Entities.BasicData.ConditionCategoryDto> GetAllConditionCategory()
        {
            var entities = _unitOfWork.WfCommenRepo.GetAllConditionCategory();
            return _mapper.Map<List<DAL.Workflow.Entities.BasicData.ConditionCategory>, List<DAL.Workflow.Entities.BasicData.ConditionCategoryDto>>(entities);
        }

        /// <summary>
        /// Builds a checklist in two passes. Conditions already linked to masterRequestCode come
        /// first with IsSelected true. Their codes are then passed to GetCondition, and every row
        /// that call returns is appended with IsSelected false. For example, if codes 3 and 7 are
        /// linked, the list starts with 3 and 7 selected, followed by whatever GetCondition returns
        /// for those codes.
        /// </summary>
        public List<NewJobRequestConditionDto> GetListNewJobCondition(int masterRequestCode)
        {
            var newJobRequestConditions = _unitOfWork.WfCommenRepo.GetNewJobRequestCondition(masterRequestCode);

            // ConditionCodeNavigation is dereferenced, so each linked row needs its condition
            // loaded. Selected entries leave ConditionCategoryName unset.
            var result = newJobRequestConditions.Select(p =>
                new NewJobRequestConditionDto
                {
                    IsSelected = true,
                    ConditionCode = p.ConditionCode,
                    ConditionName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.English
                        ? p.ConditionCodeNavigation.Name
                        : p.ConditionCodeNavigation.Arabic_Name,
                    MasterRequestCode = p.MasterRequestCode,
                    ConditionCategoryCode = p.ConditionCodeNavigation.ConditioncategoryCode
                }).ToList();

            // These codes go to GetCondition together with the master code. Which conditions come
            // back is decided there.
            List<int> requestedConditions = newJobRequestConditions.Select(p => p.ConditionCode)
                .ToList();

            var otherConditions = _unitOfWork.WfCommenRepo.GetCondition(requestedConditions, masterRequestCode)
                .Select(x =>
                    new NewJobRequestConditionDto
                    {
                        IsSelected = false,
                        ConditionCode = x.ConditionCode,
                        ConditionName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.English
                            ? x.Name
                            : x.Arabic_Name,
                        MasterRequestCode = masterRequestCode,
                        ConditionCategoryCode = x.ConditioncategoryCode,
                        ConditionCategoryName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.English
                            ? x.ConditionCategoryCodeNavgation.Name
                            : x.ConditionCategoryCodeNavgation.Arabic_Name
                    }).ToList();

            // Appending keeps every selected condition ahead of every unselected one in the
            // returned list.
            result.AddRange(otherConditions);

            return result;
        }
        #endregion NewJobRequest
    }
}
