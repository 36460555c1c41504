/*
 * Declares the saving and checking of combined vacation requests: a vacation balance worked out
 * either from a given balance list or from an employee code, the split of a vacation span into
 * years, months and days, and rule checks on the balance, the yearly maximum, the time since
 * hiring, repeated vacations and spans across months. Each check returns a bool; what true means
 * is set by the implementation.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using Models.Workflow.AttendanceRequests.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AttendanceRequests
{
    public interface ICombinedVacationRequestAppService
    {
        Task SaveVacationRequest(CombinedVacationRequestDto combinedVacationRequest);
        /// <summary>
        /// Each date comes in twice, as a DateTime and as a Hijri string, and the other balance
        /// methods here take dates the same way.
        /// </summary>
        double GetEmployeeVacationBalance(List<VacationsBalancesModel> vacationsBalances, DateTime requestDate, string requestDateHijri, int vacationCollectCode,
            DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri, int monthOfEndYear);
        /// <summary>
        /// Unlike GetEmployeeVacationBalance it takes an employee code instead of a balance list,
        /// and it has no monthOfEndYear.
        /// </summary>
        double GetEmployeeVacationBalanceSeperated(int employeeCode, DateTime requestDate, string requestDateHijri, int vacationCollectCode, DateTime vacationDateFrom,
            string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri);
        /// <summary>
        /// Returns nothing: its results come back through the five ref parameters, and C# requires
        /// each of them to be assigned before the call.
        /// </summary>
        void GetCalcVacationMonthYear(DateTime vacationDateFrom, string vacationDateFromHijri, DateTime vacationDateTo, string vacationDateToHijri, int vacBalanceCalcPeriod,
            ref int year, ref int month, ref int days, ref DateTime balanceDate, ref int currentMonth);
        int GetcBalanceCalcPeriod(int vacationCollectCode);
        bool CanTakeVacationAboveBalance(double vacationDaysCount, double balance, int vacationCollectCode);
        bool CheckVacationCountMoreMaxDaysPerYear(VacationType vacationType, CombinedVacationRequestDto model, CombinedVacationsRequestDetailDto item);
        bool CheckEmployeeHiringFromMonths(double hiringFromMonths, int employeeId, DateTime fromDate);
        bool CheckEmployeeRepeatVacation(VacationType vacationType, CombinedVacationRequestDto model, int vacationCode, DateTime fromDate, int repeatVacationCount);
        bool CheckDifferentMonth(CombinedVacationRequestDto model);
    }
}
