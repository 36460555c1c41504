using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using Logging;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices.AttendanceRequests
{
    // The constructor, and the checks and saving steps that SaveVacationRequest calls.
    public partial class CombinedVacationRequestAppService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly IWfCommonAppService _wfCommonAppService;

        public CombinedVacationRequestAppService(IUnitOfWork unitOfWork, IMapper mapper, IWfCommonAppService wfCommonAppService) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
            _wfCommonAppService = wfCommonAppService;
        }

        /// <summary>
        /// The employee's rules before the parts are checked: every part ends on or after its start,
        /// the employee has a vacation track, and an edited request exists and has no decision yet.
        /// </summary>
        private void CheckValidation(CombinedVacationRequestDto vacationRequest, bool isAdd)
        {
            if (vacationRequest.CombinedVacationsRequestDetails.Any(p => p.FromDate.Date > p.ToDate.Date))
                throw new CustomException(CombinedVacationRequestRes.MsgFromDateAfterToDate + EmployeeLabel(vacationRequest.EmployeeId));

            if (_unitOfWork.WfEmployeeTrackRepo.GetEmployeeTrackReturnTrack(vacationRequest.EmployeeId, Convert.ToInt32(WfRequestTypes.VacationRequest)) == null)
                throw new CustomException(WorkflowCommonRes.MsgEmployeeTrackNotExist + EmployeeLabel(vacationRequest.EmployeeId));

            if (!isAdd)
            {
                var savedParts = _unitOfWork.CombinedVacationRequestRepo.GetUnitRequests(vacationRequest.UnitNumber, vacationRequest.EmployeeId);
                if (savedParts.Count == 0)
                    throw new CustomException(CombinedVacationRequestRes.MsgRequestNotFound);
                if (savedParts.Any(p => p.DepartmentApproval != 0 || p.HRApproval != 0))
                    throw new CustomException(CombinedVacationRequestRes.MsgCantEditRequestHaveAction);
            }
        }

        /// <summary>
        /// The days of the part's vacation type in its payroll month (months start on
        /// WFStartPeriodTransaction) must stay within the type's MaximumDaysPerMonth: the employee's
        /// other requests and this request's parts of the type that start in that month.
        /// </summary>
        private void CheckMaxDaysPerMonthValidation(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            var maxPerMonth = vacationType.MaximumDaysPerMonth.GetValueOrDefault();
            if (maxPerMonth <= 0)
                return;

            var startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            var monthStart = DateUtilities.GetFromToDateByPeriod(item.FromDate, startPeriod, out DateTime monthEnd);
            var days = _unitOfWork.CombinedVacationRequestRepo.GetVacationResult(vacationRequest.EmployeeId, SavedPartId(vacationRequest), vacationType.VacationCode, monthStart, monthEnd)
                     + vacationRequest.CombinedVacationsRequestDetails
                         .Where(p => p.VacationTypeId == item.VacationTypeId && p.FromDate >= monthStart && p.FromDate <= monthEnd)
                         .Sum(p => p.DaysCount);
            if (days > maxPerMonth)
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationCountMoreMaxDaysPerMonth, VacationTypeName(vacationType), maxPerMonth)
                                          + EmployeeLabel(vacationRequest.EmployeeId));
        }

        /// <summary>
        /// A part taken from a balance (collect code 1, 2, 3 or 8) must fit the balance at the part,
        /// together with the request's earlier parts from the same balance, unless the settings allow
        /// going above it (CanTakeVacationAboveBalance). Checked only when a balance source is set
        /// (WFVacationBalanceSource 77 or 78).
        /// </summary>
        private void CheckVacationCollectCode(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            byte vacationCollectCode = _unitOfWork.WfCommenRepo.GetVacationCollectCode(item.VacationTypeId);
            if (!Enum.IsDefined(typeof(CollectionHours), (int)vacationCollectCode))
                return;
            int vacBalanceSource = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFVacationBalanceSource));
            if (vacBalanceSource != 77 && vacBalanceSource != 78)
                return;

            var balance = GetEmployeeVacationBalanceSeperated(vacationRequest.EmployeeId, vacationRequest.AddDate, vacationRequest.AddDateHijri, vacationCollectCode,
                item.FromDate, item.FromDateHijri, item.ToDate, item.ToDateHijri);
            var days = vacationRequest.CombinedVacationsRequestDetails
                .Where(p => p.FromDate <= item.FromDate && _unitOfWork.WfCommenRepo.GetVacationCollectCode(p.VacationTypeId) == vacationCollectCode)
                .Sum(p => p.DaysCount);
            if (days > balance && !CanTakeVacationAboveBalance(days, balance, vacationCollectCode))
            {
                var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationMoreThanBalance, VacationTypeName(vacationType), balance)
                                          + EmployeeLabel(vacationRequest.EmployeeId));
            }
        }

        /// <summary>
        /// In the employee's first twelve months of service, an annual vacation may not go beyond the
        /// balance accrued by its start, even where the settings allow going above the balance. The
        /// request holds the part being checked (PrepareVacationModelForSave).
        /// </summary>
        private void VacationCalculationWaysforFirstMonthsAfterHiring(CombinedVacationRequestDto vacationRequest, byte vacationCollectCode)
        {
            var fromDate = vacationRequest.FromDate.GetValueOrDefault();
            var hiringDate = _unitOfWork.EmployeeRepo.GetEmployeeHiringDate(vacationRequest.EmployeeId);
            if (hiringDate == null || _wfCommonAppService.GetMonthsBetween(hiringDate.Value, fromDate) >= 12)
                return;

            var balance = GetEmployeeVacationBalanceSeperated(vacationRequest.EmployeeId, vacationRequest.AddDate, vacationRequest.AddDateHijri, vacationCollectCode,
                fromDate, vacationRequest.FromDateHijri, vacationRequest.ToDate.GetValueOrDefault(), vacationRequest.ToDateHijri);
            if (vacationRequest.DaysCount > balance)
            {
                var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(vacationRequest.VacationTypeId);
                throw new CustomException(string.Format(CombinedVacationRequestRes.MsgVacationMoreThanBalance, VacationTypeName(vacationType), balance)
                                          + EmployeeLabel(vacationRequest.EmployeeId));
            }
        }

        /// <summary>
        /// A day-off vacation (collect code 2) that names the rest day it compensates: that day must
        /// come before the vacation, and no other request of the employee may compensate it.
        /// </summary>
        private void CheckCompensationDateValidation(CombinedVacationsRequestDetailDto item, VacationRequest vacationRequest, byte vacationCollectCode)
        {
            if (vacationCollectCode != (byte)CollectionHours.DayOff || item.CompensationDate == null)
                return;
            if (item.CompensationDate.Value.Date >= item.FromDate.Date)
                throw new CustomException(CombinedVacationRequestRes.MsgCompensationDateNotValid + EmployeeLabel(vacationRequest.EmployeeId));
            if (_unitOfWork.CombinedVacationRequestRepo.CheckDuplicateCompensationDate(vacationRequest))
                throw new CustomException(CombinedVacationRequestRes.MsgCompensationDateUsed + EmployeeLabel(vacationRequest.EmployeeId));
        }

        /// <summary>
        /// Splits each part that runs past the end of its payroll month (months start on
        /// WFStartPeriodTransaction) into one part per month. The days are shared in proportion to
        /// the calendar days; the first piece keeps the part's id, and the pieces' Hijri dates are
        /// filled again later.
        /// </summary>
        private CombinedVacationRequestDto SplitVacation(CombinedVacationRequestDto vacationRequest)
        {
            var startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            var parts = new List<CombinedVacationsRequestDetailDto>();
            foreach (var item in vacationRequest.CombinedVacationsRequestDetails)
            {
                DateUtilities.GetFromToDateByPeriod(item.FromDate, startPeriod, out DateTime monthEnd);
                if (item.ToDate.Date <= monthEnd)
                {
                    parts.Add(item);
                    continue;
                }

                double totalDays = (item.ToDate.Date - item.FromDate.Date).Days + 1;
                var from = item.FromDate;
                while (from.Date <= item.ToDate.Date)
                {
                    DateUtilities.GetFromToDateByPeriod(from, startPeriod, out monthEnd);
                    var to = item.ToDate.Date <= monthEnd ? item.ToDate : monthEnd;
                    var part = _mapper.Map<CombinedVacationsRequestDetailDto, CombinedVacationsRequestDetailDto>(item);
                    part.VacationRequestId = from == item.FromDate ? item.VacationRequestId : 0;
                    part.FromDate = from;
                    part.ToDate = to;
                    part.FromDateHijri = null;
                    part.ToDateHijri = null;
                    part.DaysCount = Math.Round(item.DaysCount * ((to.Date - from.Date).Days + 1) / totalDays, 3);
                    parts.Add(part);
                    from = monthEnd.AddDays(1);
                }
            }
            vacationRequest.CombinedVacationsRequestDetails = parts;
            return vacationRequest;
        }

        /// <summary>
        /// Puts the part on the request, so that the request maps to the part's row, and adds the
        /// part's vacation type names for the mail templates.
        /// </summary>
        private void PrepareVacationModelForSave(CombinedVacationRequestDto vacationRequest, CombinedVacationsRequestDetailDto item)
        {
            vacationRequest.VacationRequestId = item.VacationRequestId;
            vacationRequest.VacationTypeId = item.VacationTypeId;
            vacationRequest.FromDate = item.FromDate;
            vacationRequest.ToDate = item.ToDate;
            vacationRequest.FromDateHijri = item.FromDateHijri;
            vacationRequest.ToDateHijri = item.ToDateHijri;
            vacationRequest.DaysCount = item.DaysCount;
            vacationRequest.Period = item.Period;
            vacationRequest.CompensationDate = item.CompensationDate;

            var vacationType = _unitOfWork.WfCommenRepo.GetVacationTypeById(item.VacationTypeId);
            vacationRequest.VacationTypeNameList.Add(vacationType?.Name);
            vacationRequest.VacationTypeNameArList.Add(vacationType?.Arabic_Name);
        }

        /// <summary>
        /// Deletes, with their signatures, the saved parts of the request that it no longer has, and
        /// returns their audit rows.
        /// </summary>
        private List<AuditDataModel> DeleteVacationNotFound(CombinedVacationRequestDto vacationRequest)
        {
            var keptIds = vacationRequest.CombinedVacationsRequestDetails.Select(p => p.VacationRequestId).Where(p => p != 0).ToList();
            var removedParts = _unitOfWork.CombinedVacationRequestRepo.GetUnitRequests(vacationRequest.UnitNumber, vacationRequest.EmployeeId)
                .Where(p => !keptIds.Contains(p.VacationRequestId))
                .ToList();
            if (removedParts.Count == 0)
                return new List<AuditDataModel>();

            _unitOfWork.CombinedVacationsRequestSignatureRepo.RemoveRange(
                _unitOfWork.CombinedVacationsRequestSignatureRepo.GetByRequestIds(removedParts.Select(p => p.VacationRequestId).ToList()));
            removedParts.ForEach(p => _unitOfWork.CombinedVacationRequestRepo.Remove(p));
            return _unitOfWork.CommitTransaction();
        }

        /// <summary>
        /// The rows of the request's files (WF_RequestsFiles, under the unit number); an edit that
        /// carries a file list replaces the saved rows. Saved with the employee's commit.
        /// </summary>
        private void SaveRequestsFiles(CombinedVacationRequestDto vacationRequest, bool isAdd)
        {
            if (vacationRequest.RequestsFiles == null)
                return;
            if (!isAdd)
                _unitOfWork.CombinedVacationRequestRepo.RemoveRequestsFiles(vacationRequest.UnitNumber, Convert.ToInt32(WfRequestTypes.VacationRequest));
            _unitOfWork.CombinedVacationRequestRepo.AddRequestsFiles(vacationRequest.RequestsFiles.Select(p => new RequestsFile
            {
                RequestId = vacationRequest.UnitNumber,
                RequestTypeCode = p.RequestTypeCode,
                FileName = p.FileName
            }).ToList());
        }

        private CombinedVacationRequestFields GetTemplateFields(string signatureLink, CombinedVacationRequestDto vacationRequest, List<EmployeeDto> lstMailAddresses,
            EmployeeInfo employeeInfo, SecurityUser user, Employee employee)
        {
            var details = vacationRequest.CombinedVacationsRequestDetails;
            return new CombinedVacationRequestFields
            {
                UnitNumber = vacationRequest.UnitNumber,
                EmployeeCode = vacationRequest.EmployeeId,
                EmployeeName = employeeInfo.English_Name,
                EmployeeNameAr = employeeInfo.Arabic_Name,
                VacationTypeName = string.Join(", ", vacationRequest.VacationTypeNameList),
                VacationTypeNameAr = string.Join(", ", vacationRequest.VacationTypeNameArList),
                FromDate = details.Min(p => p.FromDate),
                ToDate = details.Max(p => p.ToDate),
                DaysCount = details.Sum(p => p.DaysCount),
                ActionByName = employee?.Name,
                ActionByNameAr = employee?.ArabicName,
                ToNames = string.Join(", ", lstMailAddresses.Select(p => p.Name)),
                SignatureLink = signatureLink
            };
        }

        /// <summary>
        /// Sends the push about the saved request to its first signers (or, with none, to the
        /// sender and the employee's user), through the signature push. Its texts are the push
        /// template of the kind (NotificationTemplateCode) for the request type, rendered with the
        /// mail's fields; empty without a template.
        /// </summary>
        private void SendFirebaseNotification(CombinedVacationRequestDto vacationRequest, FirebaseNotificationCommenDto firebaseNotification)
        {
            int actionBy = vacationRequest.ModifiedBy ?? vacationRequest.AddBy;
            firebaseNotification.AddBy = vacationRequest.AddBy;
            firebaseNotification.CurrentUserCode = actionBy;
            firebaseNotification.EmployeeCode = vacationRequest.EmployeeId;
            firebaseNotification.RequestDate = vacationRequest.AddDate;
            firebaseNotification.NextUserId = firebaseNotification.UserIdz.FirstOrDefault();

            var template = _mapper.Map<MobileNotificationTemplateDto>(_unitOfWork.WfCommenRepo.GetTemplateByNotificationTypeForRequest(
                firebaseNotification.NotificationTemplateCode, firebaseNotification.RequestType, 0)) ?? new MobileNotificationTemplateDto();
            var user = _unitOfWork.SecurityUserRepo.GetById(actionBy);
            var fields = GetTemplateFields(firebaseNotification.SignatureLink, vacationRequest, firebaseNotification.MailingList,
                _unitOfWork.EmployeeRepo.GetEmployeeInfo(vacationRequest.EmployeeId, DAL.Workflow.ApplicationContext.AppConfiguration.CurrentLanguage),
                user, _unitOfWork.EmployeeRepo.GetById(user?.EmployeeCode ?? 0));
            template.Body = template.Body.RazorParse(fields);
            template.Arabic_Body = template.Arabic_Body.RazorParse(fields);
            firebaseNotification.MobileNotificationTemplate = template;
            SendFirebaseNotificationSig(firebaseNotification);
        }

        /// <summary>
        /// The balances row for the month: currentMonth 0 asks for the previous year-end balance,
        /// which every row of the year carries (the P columns), so the year's first row serves; a
        /// month after monthOfEndYear belongs to the next balance year. Null when there is none.
        /// </summary>
        private VacationsBalancesModel GetEmpVacationsBalance(List<VacationsBalancesModel> vacationsBalances, int monthOfEndYear, int year, int currentMonth)
        {
            if (vacationsBalances == null)
                return null;
            if (currentMonth == 0)
                return vacationsBalances.Where(p => p.Year == year).OrderBy(p => p.Month).FirstOrDefault();
            var balanceYear = monthOfEndYear > 0 && currentMonth > monthOfEndYear ? year + 1 : year;
            return vacationsBalances.FirstOrDefault(p => p.Year == balanceYear && p.Month == currentMonth);
        }

        /// <summary>
        /// Balance source 77: the month-end balance of EmployeeVacationDue (currentMonth 0: December
        /// of the year before), rounded to 3 decimals. The table holds no monthly due, so a part month
        /// adds nothing, and no balance of other vacations (collect code 8 gives 0).
        /// </summary>
        private double GetBalanceByVacationDue(int year, int employeeCode, int vacationCollectCode, int currentMonth, int days, DateTime balanceDate)
        {
            if (currentMonth == 0)
            {
                year--;
                currentMonth = 12;
            }
            var vacationDue = _unitOfWork.WfCommenRepo.GetEmployeeVacationDue(year, employeeCode);
            if (vacationDue == null)
                return 0;
            switch (vacationCollectCode)
            {
                case (int)CollectionHours.Annual:
                    return Math.Round(_unitOfWork.WfCommenRepo.GetAnnualBalanceByMonth(currentMonth, vacationDue), 3);
                case (int)CollectionHours.DayOff:
                    return Math.Round(_unitOfWork.WfCommenRepo.GetDayoffBalanceByMonth(currentMonth, vacationDue), 3);
                case (int)CollectionHours.Holidays:
                    return Math.Round(_unitOfWork.WfCommenRepo.GetHolidayBalanceByMonth(currentMonth, vacationDue), 3);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Balance source 78: the employee's VacationsBalances row for the month (see
        /// GetEmpVacationsBalance), read as GetEmployeeVacationBalance reads it: the previous
        /// year-end value for month 0, else the value up to the month, plus days/30 of the monthly
        /// due; rounded to 3 decimals, 0 without a row.
        /// </summary>
        private double GetBalanceByVacationBalance(int year, int employeeCode, int vacationCollectCode, int currentMonth, int days, DateTime balanceDate)
        {
            int monthOfEndYear = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFMonthOfEndYear));
            var balance = GetEmpVacationsBalance(_unitOfWork.WfCommenRepo.GetEmpVacationsBalances(employeeCode), monthOfEndYear, year, currentMonth);
            if (balance == null)
                return 0;

            double? previousYearEnd, toMonth, monthlyDue;
            switch (vacationCollectCode)
            {
                case (int)CollectionHours.Annual:
                    (previousYearEnd, toMonth, monthlyDue) = (balance.PAnnual, balance.TAnnual, balance.DueAnnual);
                    break;
                case (int)CollectionHours.DayOff:
                    (previousYearEnd, toMonth, monthlyDue) = (balance.PDayOff, balance.TDayOff, balance.DueDayOff);
                    break;
                case (int)CollectionHours.Holidays:
                    (previousYearEnd, toMonth, monthlyDue) = (balance.PHolidays, balance.THolidays, balance.DueHolidays);
                    break;
                case (int)CollectionHours.OtherVacation:
                    (previousYearEnd, toMonth, monthlyDue) = (balance.POther, balance.TOther, balance.DueOther);
                    break;
                default:
                    return 0;
            }
            var balanceValue = (currentMonth == 0 ? previousYearEnd : toMonth).GetValueOrDefault();
            if (days > 0)
                balanceValue += monthlyDue.GetValueOrDefault() / 30d * days;
            return Math.Round(balanceValue, 3);
        }

        // The id of a saved part of the request (0 for a new request), whose unit the repository's
        // counts leave out.
        private static long SavedPartId(CombinedVacationRequestDto vacationRequest)
        {
            return vacationRequest.CombinedVacationsRequestDetails.Select(p => p.VacationRequestId).FirstOrDefault(p => p != 0);
        }

        private static string VacationTypeName(VacationType vacationType)
        {
            return DAL.Workflow.ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? vacationType.Arabic_Name : vacationType.Name;
        }

        private static string EmployeeLabel(int employeeId)
        {
            return "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":" + employeeId + ")";
        }
    }
}
