/*
 * Computes an employee's vacation balance at a configured reference point, checks
 * per-vacation-type rules for each detail of a combined vacation request, and saves such requests.
 * Balance work runs from GetcBalanceCalcPeriod, which picks the configured calculation period for
 * a collection code, into GetCalcVacationMonthYear, which rewrites year, month, day count, balance
 * date and reference month through ref parameters. The balance is then a stored balance plus a
 * daily share of the monthly due amount. The validation methods load the vacation type through the
 * unit of work and throw CustomException at the first rule that fails, with the employee code
 * appended to the message. Settings such as the period start day are read from the config
 * parameter repository on each call.
 */
using AutoMapper;
using BLL.Workflow.Helper;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Logging;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Query;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using Newtonsoft.Json;
using SST.Exceptions;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    public partial class CombinedVacationRequestAppService : WFCommonRequestFunctions, ICombinedVacationRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// Returns the balance for one collection code, rounded to three decimals. It is the stored
        /// running (T) or previous-year (P) balance for the reference month, plus Due / 30 × days
        /// when GetCalcVacationMonthYear produced a positive day count. It returns 0 when no
        /// balance row is found or the collection code matches no case.
        /// </summary>
        public double GetEmployeeVacationBalance(List<VacationsBalancesModel> vacationsBalances, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
                                                  DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri, int monthOfEndYear)
        {
            // The period code decides, inside GetCalcVacationMonthYear, which month and day count
            // the balance is measured at.
            var vacBalanceCalcPeriod = GetcBalanceCalcPeriod(vacationCollectCode);

            // year and month start from the request date, taken from the Hijri string when the
            // application is configured for Hijri; GetCalcVacationMonthYear may replace both.
            DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, requestDate, requestDateHijri, out int year, out int month);

            int days = 0;
            DateTime balanceDate = new DateTime();
            // days starts at 0 and currentMonth at 1. If the period code matches no case, the
            // lookup uses month 1 and adds no daily share.
            int currentMonth = 1;

            GetCalcVacationMonthYear(vacationDateFrom, vacationDateFromHijri, vacationDateTo, vacationDateToHijri, vacBalanceCalcPeriod, ref year, ref month, ref days, ref balanceDate, ref currentMonth);

            // The lookup gets the month from currentMonth, not from month. month only feeds
            // currentMonth for the request-month period codes.
            var empVacationsBalance = GetEmpVacationsBalance(vacationsBalances, monthOfEndYear, year, currentMonth);

            if (empVacationsBalance == null)
                return 0;

            double balanceValue = 0;
            switch (vacationCollectCode)
            {
                case (int)CollectionHours.Annual:
                    // currentMonth reaches 0 when the vacation start or end falls in the first
                    // month, because those cases use month - 1. The previous-year P value then
                    // replaces the running T value.
                    if (currentMonth == 0)//قيمة الرصيد نهاية عام السابق
                        balanceValue = empVacationsBalance.PAnnual.GetValueOrDefault();
                    else
                        balanceValue = empVacationsBalance.TAnnual.GetValueOrDefault();
                    if (days > 0)
                    {
                        // Worked example: TAnnual 10, DueAnnual 2.5 and days 12 give 10 + 2.5 / 30
                        // × 12 = 11.0. Dividing by 30d keeps the arithmetic in double.
                        var monthlyAnnual = empVacationsBalance.DueAnnual.GetValueOrDefault() / 30d * days;
                        balanceValue += monthlyAnnual;
                    }
                    return Math.Round(balanceValue, 3);
                // The day-off, holiday and other-vacation cases repeat the annual steps with their
                // own P, T and Due fields.
                case (int)CollectionHours.DayOff:
                    if (currentMonth == 0)//قيمة الرصيد نهاية عام السابق
                        balanceValue = empVacationsBalance.PDayOff.GetValueOrDefault();
                    else
                        balanceValue = empVacationsBalance.TDayOff.GetValueOrDefault();
                    if (days > 0)
                    {
                        var monthlyDayoff = empVacationsBalance.DueDayOff.GetValueOrDefault() / 30d * days;
                        balanceValue += monthlyDayoff;
                    }
                    return Math.Round(balanceValue, 3);
                case (int)CollectionHours.Holidays:
                    if (currentMonth == 0)//قيمة الرصيد نهاية عام السابق
                        balanceValue = empVacationsBalance.PHolidays.GetValueOrDefault();
                    else
                        balanceValue = empVacationsBalance.THolidays.GetValueOrDefault();
                    if (days > 0)
                    {
                        var monthlyHolidays = empVacationsBalance.DueHolidays.GetValueOrDefault() / 30d * days;
                        balanceValue += monthlyHolidays;
                    }
                    return Math.Round(balanceValue, 3);
                case (int)CollectionHours.OtherVacation:
                    if (currentMonth == 0)//قيمة الرصيد نهاية عام السابق
                        balanceValue = empVacationsBalance.POther.GetValueOrDefault();
                    else
                        balanceValue = empVacationsBalance.TOther.GetValueOrDefault();
                    if (days > 0)
                    {
                        var monthlyOther = empVacationsBalance.DueOther.GetValueOrDefault() / 30d * days;
                        balanceValue += monthlyOther;
                    }
                    return Math.Round(balanceValue, 3);
                // Codes outside the four collection kinds have no balance fields, so they report
                // zero.
                default:
                    return 0;
            }

        }

        /// <summary>
        /// Applies the vacation type's optional limits to one detail line, in this order: yearly
        /// maximum, hiring seniority, gender, repeat frequency and maximum days at a time. A limit
        /// is checked only when it is set, and except for the yearly maximum only when it is above
        /// zero. The first failure throws, so later rules are not evaluated.
        /// </summary>
        private void CheckCombindVacationDetailsValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            string resultMessage = null;
            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            if (vacationType.MaximumDaysConsumedPerYear != null)
            {
                // The yearly check overwrites vacationRequest.FromDate and ToDate with the
                // counting window it builds. Anything reading those fields after this call sees
                // the window, not the request's own dates.
                if (CheckVacationCountMoreMaxDaysPerYear(vacationType, vacationRequest, item))
                {
                    var vacationName = (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.العربية) ? vacationType.Arabic_Name : vacationType.Name;
                    resultMessage = string.Format(CombinedVacationRequestRes.MsgVacationCountMoreMaxDaysPerYear, vacationName);
                    throw new CustomException(resultMessage + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                }
            }

            if (vacationType.HiringFromMonths != null)
            {
                if (vacationType.HiringFromMonths.GetValueOrDefault() > 0)
                {
                    // Seniority is enforced only when GetVacationForCheckRepeat returns no earlier
                    // vacation of this code, so an employee who already had one is not re-checked.
                    if (_unitOfWork.CombinedVacationRequestRepo.GetVacationForCheckRepeat(vacationRequest.VacationRequestId, vacationType.VacationCode, vacationRequest.EmployeeId).Count() == 0)
                    {
                        if (!CheckEmployeeHiringFromMonths(vacationType.HiringFromMonths.GetValueOrDefault(), vacationRequest.EmployeeId, item.FromDate))
                        {
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgHiringFromMonthsNotValid, vacationType.HiringFromMonths);
                            throw new CustomException(resultMessage + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                        }
                    }
                }
            }



            if (vacationType.GenderTypeCode != null)
            {
                if (vacationType.GenderTypeCode.GetValueOrDefault() > 0)
                {
                    // The gender code is compared with the employee's record. The message names
                    // Male when the required code equals Gender.Male and Female for any other
                    // code.
                    if (!_wfCommonAppService.CheckEmployeeGenderType(vacationType.GenderTypeCode.GetValueOrDefault(), vacationRequest.EmployeeId))
                    {
                        resultMessage = string.Format(CombinedVacationRequestRes.MsgVacationForGenderType,
                                                     vacationType.GenderTypeCode.GetValueOrDefault() == (int)Gender.Male ? WorkflowCommonRes.Male : WorkflowCommonRes.Female);
                        throw new CustomException(resultMessage + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");

                    }
                }
            }

            if (vacationType.RepeatVacationTypeCode != null)
            {
                if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() > 0)
                {
                    // The yearly repeat count is passed as GetValueOrDefault, so a null count
                    // arrives as 0. In the message, a null count is shown as 1.
                    if (CheckEmployeeRepeatVacation(vacationType, vacationRequest, vacationType.VacationCode,
                                                    item.FromDate, vacationType.RepeatVacationYearlyCount.GetValueOrDefault()))
                    {
                        // Each repeat type code maps to its own wording: 1 yearly, 2 one time, 3
                        // two times, 5 weekly and 4 monthly.
                        if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() == 1)
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid,
                                vacationType.RepeatVacationYearlyCount == null ? 1 : vacationType.RepeatVacationYearlyCount.GetValueOrDefault(),
                                WorkflowCommonRes.MsgYearly);
                        else if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() == 2)
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid, WorkflowCommonRes.MsgOneTime);
                        else if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() == 3)
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid, WorkflowCommonRes.MsgTwoTime);
                        else if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() == 5)
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid,
                                vacationType.RepeatVacationYearlyCount == null ? 1 : vacationType.RepeatVacationYearlyCount.GetValueOrDefault(),
                                WorkflowCommonRes.MsgWeekly);
                        else if (vacationType.RepeatVacationTypeCode.GetValueOrDefault() == 4)
                            resultMessage = string.Format(CombinedVacationRequestRes.MsgRepeatVacationTypeNotValid,
                                vacationType.RepeatVacationYearlyCount == null ? 1 : vacationType.RepeatVacationYearlyCount.GetValueOrDefault(),
                                WorkflowCommonRes.MsgMonthly);

                        throw new CustomException(resultMessage + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                    }
                }
            }

            if (vacationType.TheMaximumNumberOfDaysAtATime != null)
            {
                if (vacationType.TheMaximumNumberOfDaysAtATime.GetValueOrDefault() > 0)
                {
                    // The days count of this single detail is compared with the per-request cap.
                    // For example, a cap of 14 rejects a 15-day line.
                    if (item.DaysCount > vacationType.TheMaximumNumberOfDaysAtATime.GetValueOrDefault())
                    {
                        resultMessage = string.Format(CombinedVacationRequestRes.MsgMaximumNumberOfDaysNotValid, vacationType.TheMaximumNumberOfDaysAtATime);
                        throw new CustomException(resultMessage + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + vacationRequest.EmployeeId.ToString() + ")");
                    }
                }
            }

           
        }

        /// <summary>
        /// Checks how far ahead of its start a detail was requested. Both dates are truncated to
        /// midnight, so the gap is a whole number of days.
        /// </summary>
        private void CheckRequestDateValidationByRequestType(CombinedVacationsRequestDetailDto item)
        {

            DateTime date = item.FromDate.Date;
            DateTime now = DateTime.Now.Date;
            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            // A positive lead-time setting on the vacation type replaces the general repository
            // date check. The repository rule is consulted only when no lead time is set.
            if (vacationType.MustRequestBeforeDays != null && vacationType.MustRequestBeforeDays > 0)
            {
                var daysUntilStart = (date - now).TotalDays;
                // For example, a lead time of 3 with the vacation starting in 2 days gives 3 > 2
                // and throws. Starting in 3 days passes.
                if (vacationType.MustRequestBeforeDays > daysUntilStart)
                {
                    throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationDateShouldBeBeforDays, vacationType.MustRequestBeforeDays));
                }
            }
            else if (!_unitOfWork.WfCommenRepo.RequestDateIsValid(date, now, (int)WfRequestTypes.VacationRequest, item.VacationTypeId))
            {
                throw new CustomException(ValidationMessageRes.MsgRequestDateNotValid);
            }

        }

        /// <summary>
        /// Returns true when this detail's days would push the employee past the type's yearly
        /// maximum. Days already booked in the counting window are checked first through leave
        /// transactions, then through vacation results. Either source exceeding the limit is
        /// enough.
        /// </summary>
        public bool CheckVacationCountMoreMaxDaysPerYear(VacationType vacationType, CombinedVacationRequestDto model, CombinedVacationsRequestDetailDto item)
        {
            // A null maximum becomes 0, so any positive day count would exceed it. The caller only
            // reaches this method when a maximum is set.
            var maxPerYear = (int)(vacationType.MaximumDaysConsumedPerYear ?? 0);
            // startPeriod is the configured day of the month on which a counting period begins. A
            // value other than 1 makes the yearly window run from that day in December to the day
            // before it in the next December.
            var startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.
                    GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            DateTime dateFrom, toDate;
            var fromDate = item.FromDate;
            var daysCount = item.DaysCount;
            int yearStart, monthStart, dayStart, yearEnd, monthEnd, dayEnd;

            // Worked example with startPeriod 21: a from date of 10 May counts from 21 December of
            // the previous year to 20 December of the same year. A from date of 25 December counts
            // from 21 December of that year to 20 December of the next.
            if (startPeriod != 1 && fromDate.Month != 12)
            {
                yearStart = fromDate.Year - 1;
                monthStart = 12;
                dayStart = startPeriod;
                yearEnd = fromDate.Year;
                monthEnd = 12;
                dayEnd = startPeriod - 1;
            }
            else if (startPeriod != 1 && fromDate.Month == 12 && fromDate.Day >= startPeriod)
            {
                yearStart = fromDate.Year;
                monthStart = 12;
                dayStart = startPeriod;
                yearEnd = fromDate.Year + 1;
                monthEnd = 12;
                dayEnd = startPeriod - 1;
            }
            else if (startPeriod != 1 && fromDate.Month == 12 && fromDate.Day < startPeriod)
            {
                yearStart = fromDate.Year - 1;
                monthStart = 12;
                dayStart = startPeriod;
                yearEnd = fromDate.Year;
                monthEnd = 12;
                dayEnd = startPeriod - 1;
            }
            else
            {
                // With startPeriod 1 the window is the calendar year of the from date, 1 January
                // to 31 December.
                yearStart = fromDate.Year;
                monthStart = 1;
                dayStart = startPeriod;
                yearEnd = fromDate.Year;
                monthEnd = 12;
                dayEnd = 31;
            }
            dateFrom = new DateTime(yearStart, monthStart, dayStart);

            toDate = new DateTime(yearEnd, monthEnd, dayEnd);
            model.FromDate = dateFrom;
            model.ToDate = toDate;
            // For example, a maximum of 30 with 25 days already in leave transactions and a 7-day
            // detail gives 32 > 30, so the method returns true.
            var vacationCount = _unitOfWork.CombinedVacationRequestRepo.
                GetLeaveTransactionByEmpCodeAndVacationCode(model.EmployeeId, vacationType.VacationCode, model.FromDate.GetValueOrDefault(), model.ToDate.GetValueOrDefault()) + daysCount;
            if (vacationCount > maxPerYear)
            {
                return true;
            }

            // The request's own id is passed to the vacation-result query along with the same
            // window.
            var vacationResultCount = _unitOfWork.CombinedVacationRequestRepo.
                GetVacationResult(model.EmployeeId, model.VacationRequestId, vacationType.VacationCode, model.FromDate.GetValueOrDefault(), model.ToDate.GetValueOrDefault()) + daysCount;
            return vacationResultCount > maxPerYear;
        }

        public bool CheckEmployeeHiringFromMonths(double hiringFromMonths, int employeeId, DateTime fromDate)
        {
            DateTime? hiringDate = _unitOfWork.EmployeeRepo.GetEmployeeHiringDate(employeeId);
            // An employee with no hiring date fails the check. For example, 6 months of service
            // against a 6-month rule passes, because the comparison is >=.
            return hiringDate != null && _wfCommonAppService.GetMonthsBetween(hiringDate.GetValueOrDefault(), fromDate) >= hiringFromMonths;
        }

        /// <summary>
        /// Returns true when the repeat rule would be broken. Only the first earlier vacation
        /// returned is used for the yearly rule. The weekly and monthly rules count vacation
        /// results inside a date range against repeatVacationCount.
        /// </summary>
        public bool CheckEmployeeRepeatVacation(VacationType vacationType, CombinedVacationRequestDto model, int vacationCode, DateTime fromDate, int repeatVacationCount)
        {
            var vacationsList = _unitOfWork.CombinedVacationRequestRepo.GetVacationForCheckRepeat(model.VacationRequestId, vacationCode, model.EmployeeId);
            var vacation = vacationsList.FirstOrDefault();
            // With no earlier vacation of this code, no repeat rule can be broken.
            if (vacation == null)
                return false;

            if (vacationType.RepeatVacationTypeCode == 1)
            {
                var yearCount = vacationType.RepeatVacationYearlyCount ?? 0;

                // Yearly type with no year interval: any earlier vacation that started in the same
                // calendar year as the new one blocks it.
                if (vacation.FromDate.Year == fromDate.Year && yearCount == 0)//فى نفس العام
                {
                    return true;
                }

                if (yearCount > 0)
                {
                    if (vacationType.CalcVacationYearlyFromTypeCode == 1)
                    {
                        // With an interval of N years, the new start must be on or after the
                        // earlier start plus N years. For example, N = 2 after a 1 March start
                        // blocks anything before 1 March two years later. This applies only when
                        // CalcVacationYearlyFromTypeCode is 1.
                        var remainVacationDate = vacation.FromDate.AddYears(yearCount);
                        if (remainVacationDate > fromDate)
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                if (vacation != null)
                {
                    if (vacationType.RepeatVacationTypeCode == 2)// لمرة واحدة
                    {
                        return true;
                    }
                }
                // Two-times type: two or more earlier vacations block a third.
                if (vacationsList.Count() >= 2)
                {
                    if (vacationType.RepeatVacationTypeCode == 3)// لمرتين
                    {
                        return true;
                    }
                }


                if (vacationType.RepeatVacationTypeCode == 5)//اسبوعية
                {
                    // Weekly type counts results from seven days before the new start up to the
                    // start itself.
                    if (_unitOfWork.CombinedVacationRequestRepo.GetVacationResult(model.EmployeeId, model.VacationRequestId,
                        vacationType.VacationCode, fromDate.AddDays(-7), fromDate) >= repeatVacationCount)
                    {
                        return true;
                    }
                }
                else if (vacationType.RepeatVacationTypeCode == 4)//شهرية
                {
                    var startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.
                    GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
                    DateTime toDate;
                    // Monthly type counts within the transaction period containing fromDate, as
                    // bounded by DateUtilities.GetFromToDateByPeriod using the configured start
                    // day.
                    var monthStart = DateUtilities.GetFromToDateByPeriod(fromDate, startPeriod, out toDate);
                    if (_unitOfWork.CombinedVacationRequestRepo.GetVacationResult(model.EmployeeId, model.VacationRequestId,
                        vacationType.VacationCode, monthStart, toDate) >= repeatVacationCount)
                    {
                        return true;
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Decides whether a request larger than the balance may still go ahead. The answer is
        /// false unless the VacVacationAboveBalance setting is exactly the string "true".
        /// </summary>
        public bool CanTakeVacationAboveBalance(double vacationDaysCount, double balance, int vacationCollectCode)
        {
            //التأكد من القيمة الزائدة عن الرصيد هل سمحت للموظف بأخذاجازة زائدة عن الرصيد او لا
            var configs = _unitOfWork.WfCommenRepo.GetConfigParameterByConfigCategory((int)ConfigCategories.CONFIGATTENDANCEREQUESTS);
            // Single requires exactly one configuration row for each key it looks up. A missing or
            // duplicated key throws InvalidOperationException.
            if (configs.Single(p => p.ConfigKey == "VacVacationAboveBalance").ConfigValue == "true")
            {
                ConfigParameter exceedBalanceDaysCount = new ConfigParameter();
                // Annual, day-off and holiday codes each have their own allowance key. Other codes
                // keep the freshly created ConfigParameter.
                if (vacationCollectCode == (int)CollectionHours.Annual)
                {
                    exceedBalanceDaysCount = configs.Single(p => p.ConfigKey == "VacAboveAnnualBalanceDaysCount");
                }
                else if (vacationCollectCode == (int)CollectionHours.DayOff)
                {
                    exceedBalanceDaysCount = configs.Single(p => p.ConfigKey == "VacAboveDayoffBalanceDaysCount");
                }
                else if (vacationCollectCode == (int)CollectionHours.Holidays)
                {
                    exceedBalanceDaysCount = configs.Single(p => p.ConfigKey == "VacAboveHolidayBalanceDaysCount");
                }
                // Worked example: balance 4, allowance 3, request 6 gives 6 <= 7, so it is
                // allowed. A request of 8 is not.
                return vacationDaysCount <= (Convert.ToDouble(exceedBalanceDaysCount.ConfigValue) + balance);
            }

            return false;
        }
        /// <summary>
        /// Returns true when the detail lines do not all share the first line's Period value. First
        /// throws if there are no details.
        /// </summary>
        public bool CheckDifferentMonth(CombinedVacationRequestDto model)
        {
            var periods = model.CombinedVacationsRequestDetails.Select(p => p.Period).ToList();
            var firstVal = periods.First().Value;
            return !periods.All(x => (x.Value == firstVal));
        }

        /// <summary>
        /// Saves the mapped request with a plain Commit and returns its id. The id is read after
        /// the commit, so a key assigned during the save is included.
        /// </summary>
        private long AddCommit(CombinedVacationRequestDto model)
        {
            var vacationRequest = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Add(vacationRequest);
            _unitOfWork.Commit();
            return vacationRequest.VacationRequestId;
        }

        /// <summary>
        /// Saves within a transaction and returns the audit rows from CommitTransaction. It also
        /// copies the new id back onto the DTO for later steps such as signatures.
        /// </summary>
        private List<AuditDataModel> Add(CombinedVacationRequestDto model)
        {
            var vacationRequest = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Add(vacationRequest);
            var auditData = _unitOfWork.CommitTransaction();

            model.VacationRequestId = vacationRequest.VacationRequestId;
            return auditData;


        }

        /// <summary>
        /// Updates the mapped request in a transaction. Unlike Add, it returns only the audit rows
        /// and writes nothing back to the DTO.
        /// </summary>
        private List<AuditDataModel> Edit(CombinedVacationRequestDto model)
        {
            var vacationRequest = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            _unitOfWork.CombinedVacationRequestRepo.Edit(vacationRequest);
            return _unitOfWork.CommitTransaction();
        }

        /// <summary>
        /// Contains no await, so it runs synchronously and returns an already-completed task. The
        /// second out value of SaveVacationRequestSignatures is discarded.
        /// </summary>
        private async Task<List<EmployeeDto>> SaveSignatures(CombinedVacationRequestDto model, bool isAdd)
        {
            var vacationRequestEntity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            SaveVacationRequestSignatures(vacationRequestEntity, isAdd, out List<EmployeeDto> targetEmployees, out _);
            return targetEmployees;
        }

        /// <summary>
        /// Same pattern as SaveSignatures: maps the DTO to an entity and returns the replacement
        /// employees. The second out value is discarded.
        /// </summary>
        private async Task<List<EmployeeDto>> SaveReplacementEmployee(CombinedVacationRequestDto model, bool isAdd)
        {
            var vacationRequestEntity = _mapper.Map<CombinedVacationRequestDto, VacationRequest>(model);
            SaveReplacementEmployee(vacationRequestEntity, isAdd, out List<EmployeeDto> replacementEmployees, out _);
            return replacementEmployees;
        }

        /// <summary>
        /// Computes a balance by employee code without a preloaded balance list. The reference
        /// point comes from GetCalcVacationMonthYear, and the WFVacationBalanceSource setting picks
        /// which helper supplies the value.
        /// </summary>
        public double GetEmployeeVacationBalanceSeperated(int employeeCode, DateTime requestDate, string requestDateHijri, int vacationCollectCode, DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri)
        {
            // currentMonthVacPRRequest stays 0, so the source-78 helper is always given month 0,
            // whatever GetCalcVacationMonthYear set currentMonth to.
            int year, month, days = 0, currentMonth = 1, currentMonthVacPRRequest = 0;
            double balance = 0;
            DateTime balanceDate = new DateTime();

            DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, requestDate, requestDateHijri, out year, out month);

            var vacBalanceCalcPeriod = GetcBalanceCalcPeriod(vacationCollectCode);
            GetCalcVacationMonthYear(vacationDateFrom, vacationDateFromHijri, vacationDateTo, vacationDateToHijri, vacBalanceCalcPeriod, ref year, ref month, ref days, ref balanceDate, ref currentMonth);

            int vacBalanceSource = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.
                                                   GetConfigParameterValueByKey(ConfigParametersKeys.WFVacationBalanceSource));
            // Only source values 77 and 78 produce a balance; any other setting returns 0.
            if (vacBalanceSource == 77)
                balance = GetBalanceByVacationDue(year, employeeCode, vacationCollectCode, currentMonth, days, balanceDate);
            if (vacBalanceSource == 78)
                balance = GetBalanceByVacationBalance(year, employeeCode, vacationCollectCode, currentMonthVacPRRequest, days, balanceDate);
            return balance;
        }

        /// <summary>
        /// Rewrites the caller's reference month, and for start- or end-based periods also year,
        /// month, days and balanceDate. A period code matching no case leaves every ref value
        /// unchanged.
        /// </summary>
        public void GetCalcVacationMonthYear(DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo,
                                             string vacationDateToHijri, int vacBalanceCalcPeriod, ref int year, ref int month, ref int days, ref DateTime balanceDate, ref int currentMonth)
        {
            // This flag switches the day count for start- and end-based periods to days elapsed
            // since the configured period start day.
            bool displayVacBalanceDependsOnStartEndPeriod = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.
                                                                              GetConfigParameterValueByKey(ConfigParametersKeys.WfDisplayVacationsBalanceDependsOnStartEndPeriod));
            switch (vacBalanceCalcPeriod)
            {
                case (int)VacBalanceCalcPeriodsConfig.بداية_العام:
                case (int)VacBalanceCalcPeriodsConfig.بداية_العام_الهجري:
                case (int)VacBalanceCalcPeriodsConfig.بداية_العام_الهجري_للأعياد:
                case (int)VacBalanceCalcPeriodsConfig.بداية_العام_الهجري_للإستئذانات:
                    // Start-of-year codes take the closing month the repository reports for the
                    // year.
                    currentMonth = _unitOfWork.WfCommenRepo.GetClosingMonth(year);
                    break;
                case (int)VacBalanceCalcPeriodsConfig.الشهر_الحالي_لطرفي_الزمن_للأجازات:
                    currentMonth = _unitOfWork.WfCommenRepo.GetCurrentClosingMonth(year);
                    break;

                case (int)VacBalanceCalcPeriodsConfig.شهر_طلب_الاجازة:
                case (int)VacBalanceCalcPeriodsConfig.شهر_الاجازة_الهجري:
                case (int)VacBalanceCalcPeriodsConfig.شهر_الاجازة_الهجري_للأعياد:
                case (int)VacBalanceCalcPeriodsConfig.شهر_الاجازة_الهجري_للإستئذانات:
                    // Request-month codes use the month derived from the request date by the
                    // caller.
                    currentMonth = month;
                    break;
                case (int)VacBalanceCalcPeriodsConfig.شهر_نهاية_العام:
                case (int)VacBalanceCalcPeriodsConfig.شهر_نهاية_العام_الهجري:
                case (int)VacBalanceCalcPeriodsConfig.شهر_نهاية_العام_الهجري_للأعياد:
                case (int)VacBalanceCalcPeriodsConfig.شهر_نهاية_العام_الهجري_للإستئذانات:
                    // End-of-year codes use the configured end-of-year month regardless of the
                    // request or vacation dates.
                    currentMonth = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFMonthOfEndYear));
                    break;
                case (int)VacBalanceCalcPeriodsConfig.بداية_الاجازة:
                case (int)VacBalanceCalcPeriodsConfig.بداية_الاجازة_الهجري:
                case (int)VacBalanceCalcPeriodsConfig.بداية_الاجازة_الهجري_للأعياد:
                case (int)VacBalanceCalcPeriodsConfig.بداية_الاجازة_الهجري_للإستئذانات:
                    // year and month are replaced with those of the vacation start, in Hijri when
                    // configured. The day count always comes from the Gregorian DateTime.
                    DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, vacationDateFrom, vacationDateFromHijri, out year, out month);
                    currentMonth = month - 1;
                    // Worked example: a start on the 15th of month 6 gives currentMonth 5 and days
                    // 14. The balance is the month-5 figure plus 14 days of due accrual, excluding
                    // the start day itself.
                    days = vacationDateFrom.Day - 1;
                    balanceDate = vacationDateFrom;
                    // A default DateTime means no start date was supplied, so the flag-based
                    // recount is skipped.
                    if (displayVacBalanceDependsOnStartEndPeriod && (balanceDate != new DateTime()))
                    {
                        days = GetDayesCountDependsOnStartPeriod(balanceDate);
                    }
                    break;
                case (int)VacBalanceCalcPeriodsConfig.نهاية_الاجازة:
                case (int)VacBalanceCalcPeriodsConfig.نهاية_الاجازة_الهجري:
                case (int)VacBalanceCalcPeriodsConfig.نهاية_الاجازة_الهجري_للأعياد:
                case (int)VacBalanceCalcPeriodsConfig.نهاية_الاجازة_الهجري_للإستئذانات:
                    DateUtilities.GetYearMonthFromDate(ApplicationContext.AppConfiguration.IsHijri, vacationDateTo, vacationDateToHijri, out year, out month);
                    currentMonth = month - 1;
                    // End-based codes count the end day itself, so the 15th gives 15 days rather
                    // than 14.
                    days = vacationDateTo.Day;
                    balanceDate = vacationDateTo;
                    if (displayVacBalanceDependsOnStartEndPeriod)
                    {
                        if (balanceDate != new DateTime())
                        {
                            days = GetDayesCountDependsOnStartPeriod(balanceDate);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Counts days from the most recent occurrence of the configured start day, on or before
        /// balanceDate, through balanceDate inclusive. The result is always at least 1.
        /// </summary>
        private int GetDayesCountDependsOnStartPeriod(DateTime balanceDate)
        {
            int days;
            int startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            var vacStartPeriod = new DateTime();
            // On or after the start day, the period began this month. Before it, the period began
            // in the previous month.
            if (balanceDate.Day >= startPeriod)
            {
                vacStartPeriod = new DateTime(balanceDate.Year, balanceDate.Month, startPeriod);
            }
            else
            {

                // January wraps to December of the previous year.
                if (balanceDate.Month == 1)
                {
                    vacStartPeriod = new DateTime(balanceDate.Year - 1, 12, startPeriod);
                }
                else
                {
                    vacStartPeriod = new DateTime(balanceDate.Year, balanceDate.Month - 1, startPeriod);
                }

            }

            // Worked example with start day 21 and balance date 5 March in a non-leap year: the
            // period starts 21 February, (5 March − 21 February) is 12 days, plus 1 gives 13.
            days = (balanceDate.Date - vacStartPeriod.Date).Days + 1;
            var vacDaysPerMonth = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.
                                                    GetConfigParameterValueByKey(ConfigParametersKeys.VacIgnorePlacementVacationBalance));
            // Because days is at least 1 here, turning on VacIgnorePlacementVacationBalance always
            // makes the result a full 30-day month.
            if (vacDaysPerMonth && days > 0)
            {
                return 30;
            }
            return days;
        }

        /// <summary>
        /// Maps a collection code to its own configured balance-calculation period. It returns 0
        /// for any code outside the four collection kinds.
        /// </summary>
        public int GetcBalanceCalcPeriod(int vacationCollectCode)
        {
            int vacBalanceCalcPeriod = 0;
            switch (vacationCollectCode)
            {
                case (int)CollectionHours.Annual:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacBalanceCalcPeriod));
                    break;

                case (int)CollectionHours.DayOff:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacDayoffBalanceCalcPeriod));
                    break;

                case (int)CollectionHours.Holidays:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacHolidayBalanceCalcPeriod));
                    break;

                case (int)CollectionHours.OtherVacation:
                    vacBalanceCalcPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.VacOtherBalanceCalcPeriod));
                    break;
            }

            return vacBalanceCalcPeriod;
        }

    }
}
