/*
 * Runs the final-signature stage of overtime requests. It lists a user's signatures, prepares the
 * data a signer sees, recalculates actual overtime minutes from attendance, validates and saves a
 * signature, and then sends mail and mobile notifications. The preparation paths
 * (PrepareOverTimeFinal, GetFinalSigWithDetails, CalculateEmployeesOvertimeFinal) and the save
 * path (SetPropAndValidateWhenSaveFromIndex) follow one pipeline: read attendance through
 * GetEmployeeOverTimeMinutes, adjust flexible shifts, optionally re-derive the overtime type from
 * the attendance window, split morning and evening minutes, apply shift and depend-on rules, and
 * cap by configured maximums. Once a signature on a request is done, its stored actual minutes are
 * read back in place of computed ones. Config parameters are read through the unit of work inside
 * each call, and SaveOverTimeFinalSignature commits before any notification is sent.
 */
using AutoMapper;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.Reports.Dto;
using Models.Workflow.Resource;
using SharedKernel.Global.Dto;
using SST.Dapper;
using SST.ExtensionMethods.Paging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using SST.Exceptions;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>
    /// Adds the final-signature stage on top of OverTimeRequestAppService. Unqualified calls such
    /// as GetOverTimeFactor, ValidateClosingRequest, GetEmployeeByUserType, SendSignaturedMail and
    /// SendFirebaseNotificationSig are not declared in this class, so they resolve to members of
    /// its base classes.
    /// </summary>
    public class OverTimeRequestFinalSignaturesAppService : OverTimeRequestAppService, IOverTimeRequestFinalSignaturesAppService
    {
        /// <summary>
        /// These are private copies of the same mapper and unit of work that the base constructor
        /// also receives, so base helpers and this class share one instance of each. All repository
        /// reads, the save and Commit in this class go through _unitOfWork.
        /// </summary>
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;


        public OverTimeRequestFinalSignaturesAppService(IUnitOfWork unitOfWork,
            IMapper mapper
            ) : base(unitOfWork, mapper)
        {

            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// لجلب التوقيعات الموجودة عند المستخدم 
        /// </summary>
        /// <param name="searchDto"></param>
        /// <returns></returns>
        public PagingResult<OverTimeRequestFinalSignatureGridDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto searchDto)
        {
            // Maps the search DTO to the repository model and sets ordering by
            // OverTimeRequestFinalSignatureId descending, so the highest signature ids come first
            // in the paged result.
            var model = _mapper.Map<RequestSearchModel>(searchDto);
            model.SetSortByCustomColumn("OverTimeRequestFinalSignatureId", SortDirection.Descending);
            // Projects each signature together with its parent request. Employee and status names
            // take the Arabic or English column according to CurrentLanguage. A null Closed
            // becomes false and a null OvertimeEffectCode becomes 0. The projection is then paged
            // with the caller's PagingRequest.
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetOverTimeRequestFinalSignaturesByUser(model).Select(p =>
            new OverTimeRequestFinalSignatureGridDto
            {
                OverTimeRequestId = p.OverTimeRequestCodeNavigation.OverTimeRequestId,
                OverTimeRequestFinalSignatureId = p.OverTimeRequestFinalSignatureId,
                Approved = p.Approved,
                EmployeeId = p.OverTimeRequestCodeNavigation.EmployeeId,
                EmployeeCode = p.OverTimeRequestCodeNavigation.EmployeeId,
                FinalApproval = p.OverTimeRequestCodeNavigation.FinalApproval,
                EmployeeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                 p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.ArabicName : p.OverTimeRequestCodeNavigation.EmployeeCodeNavigation.Name,
                RecordAddDate = p.OverTimeRequestCodeNavigation.RecordAddDate,
                DepartmentApprovalName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                 p.WfRequestStatus.RequestStatusName : p.WfRequestStatus.RequestStatusNameEn,
                SignatureComment = p.SignatureComment,
                DepartmentApproval = p.OverTimeRequestCodeNavigation.DepartmentApproval,
                Closed = p.OverTimeRequestCodeNavigation.Closed.HasValue ? p.OverTimeRequestCodeNavigation.Closed.Value : false,
                MainType = p.OverTimeRequestCodeNavigation.MainType,
                ActualMinutes = p.ActualMinutes,
                ActualMinutesEvening = p.ActualMinutesEvening,
                ActualMinutesMorning = p.ActualMinutesMorning,
                RequestDate = p.OverTimeRequestCodeNavigation.RequestDate,
                RequestDateTo = p.OverTimeRequestCodeNavigation.RequestDateTo,
                OvertimeEffectCode = p.OverTimeRequestCodeNavigation.OvertimeEffectCode ?? 0,
                CostCenter = p.OverTimeRequestCodeNavigation.CostCenter,
                StepNumber = p.StepNumber,
                RequestReason = p.OverTimeRequestCodeNavigation.RequestReason

            }).ToPagingResult(searchDto.PagingRequest);

            // A result whose Count is zero is reported as NotExistException rather than returned,
            // so callers get an exception instead of an empty grid.
            if (result.Count == 0)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return result;
        }

        /// <summary>
        /// لجلب توقيع بواسطه الرقم
        /// </summary>
        /// <param name="overTimeRequestFinalSignatureCode"></param>
        /// <returns></returns>
        public OverTimeRequestFinalSignatureDto GetFinalSignatureById(long overTimeRequestFinalSignatureCode)
        {
            // Throws NotExistException when the repository returns no signature.
            // ValidateSaveSignature depends on this to reject an unknown signature id before it
            // checks turn and owner.
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(overTimeRequestFinalSignatureCode);
            if (result == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return _mapper.Map<OverTimeRequestFinalSignatureDto>(result);
        }

        /// <summary>
        /// لجلب التوقيعات الخاصة بطلب بواسطه الرقم
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id)
        {
            // Loads the signatures of request id. It then reads the WFWorkedAzure flag and the
            // request type's DisplayUserName setting, which together decide how each signer's name
            // and image are filled in below.
            var result = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetOverTimeRequestsFinalSignatures(id);
            var _isAzureWorked = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFWorkedAzure));
            // DisplayUserName is read directly from WF_RequestType for the overtime
            // final-signature request type. When no row is found, FirstOrDefault yields 0, which
            // selects the linked-employee name path below whenever an employee is linked.
            var displayUserName = DapperDataLayer.Query<byte>(ApplicationContext.ConnectionManager.BranchConnectionString,
               string.Format("SELECT DisplayUserName  FROM WF_RequestType WHERE RequestTypeId={0}", (int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig), null).FirstOrDefault();
            // Mapping happens before the loop, so names and images are written onto the DTOs
            // rather than onto the repository results.
            var resultDto = this._mapper.Map<List<OverTimeRequestFinalSignatureDto>>(result);
            await resultDto.ForEachAsync(async (x) =>
            {
                // UserName becomes "login - display name". The display name is the user record's
                // own name when DisplayUserName is 1 or the user has no linked employee; otherwise
                // it is the linked employee's name. Either name is taken in Arabic or English by
                // CurrentLanguage. Example: login "u100", DisplayUserName 0, linked employee
                // present, English UI gives "u100 - " followed by the employee's Name.
                x.UserName = x.UserCodeNavigation.UserName + " - " +
                (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                (displayUserName == 1 || x.UserCodeNavigation.EmployeeCodeNavigation == null ? x.UserCodeNavigation.Arabic_Name : x.UserCodeNavigation.EmployeeCodeNavigation.Arabic_Name) :
                (displayUserName == 1 || x.UserCodeNavigation.EmployeeCodeNavigation == null ? x.UserCodeNavigation.Name : x.UserCodeNavigation.EmployeeCodeNavigation.Name));
                // The avatar is awaited from Azure storage when WFWorkedAzure is true, otherwise
                // it is read from the non-Azure store. In both cases it is keyed by the user's
                // employee code as text.
                x.UserCodeNavigation.UserImage = _isAzureWorked ? await GetImagesUserAzure(x.UserCodeNavigation.EmployeeCode.ToString()) :
                    GetImagesUserNotAzure(x.UserCodeNavigation.EmployeeCode.ToString());
            });

            if (result == null)
                throw new NotExistException(ValidationMessageRes.MsgRequestNotExist);

            return resultDto;
        }

        /// <summary>
        /// لجلب التوقيع مع جميع تفاصيل طلب الاضافي
        /// </summary>
        /// <param name="finalSigId"></param>
        /// <returns></returns>
        public OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long finalSigId)
        {
            // The signature is read only to find its request id. The same variable is reused
            // further down for the done signature, if there is one.
            var Signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(finalSigId);
            var overTimeRequestId = Signature.OverTimeRequestId;
            // The request details are mapped to OverTimeRequestDto. DependOn selects the
            // dependence rule (none, vacation or permission) that CheckOverTimeDependOn applies
            // later, and its display name is looked up here.
            var overTimeRequest = this._mapper.Map<OverTimeRequestDto>(_unitOfWork.OverTimeRequestRepo.GetDetails(overTimeRequestId));
            var overTimeFinalPrepare = new OverTimeFinalSigDetailsDto()
            {
                OverTimeRequest = overTimeRequest,
                OverTimeDependOnName = GetOvertimeDependOnType(Convert.ToInt32(overTimeRequest.DependOn))
            };

            // WFStartPeriodTransaction is converted to int and passed with the employee and
            // request date to the attendance query. The result supplies the attendance window as
            // strings (overTimeFrom, overTimeTo), the shift code and the raw overtime minutes.
            object OverTimeStartPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction);

            double _attandanceOverMinutesEvening = 0;
            double _attandanceOverMinutesMorning = 0;
            double _overMinutesMorning = 0;
            double _overMinutesEvening = 0;
            string msgOverTimeDependOn = null, shiftName = string.Empty, shiftFromTime = string.Empty, shiftToTime = string.Empty;
            string dependOnTimeFrom = string.Empty, dependOnTimeTo = string.Empty;

            EmployeeOverTimeAttandace employeeOverTimeAttandace = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeRequest.EmployeeId,
                overTimeRequest.RequestDate, Convert.ToInt32(OverTimeStartPeriodTransaction));
            var overTimeTo = employeeOverTimeAttandace.overTimeTo;
            var overTimeFrom = employeeOverTimeAttandace.overTimeFrom;
            var ShiftCode = employeeOverTimeAttandace.ShiftCode;
            var overMinutes = employeeOverTimeAttandace.overMinutes;

            // The morning/evening split is computed only for the EveningAndMorning type. For every
            // other type the four split values keep their initial 0.
            if (overTimeRequest.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                CalcOverTimeMorningAndEvening(overTimeRequest, ref _attandanceOverMinutesEvening, ref _attandanceOverMinutesMorning,
                out _overMinutesEvening, out _overMinutesMorning, overTimeTo, overTimeFrom);

            // Shift details are resolved from the shift code before overTimeFrom is replaced on
            // the next line, because the replacement needs shiftToTime.
            GetShiftDetails(ShiftCode, out shiftName, out shiftFromTime, out shiftToTime, employeeOverTimeAttandace);

            // From here on, overTimeFrom holds the shift end, not the attendance start. It is
            // shown as the attendance start and is handed to CheckOverTimeDependOn, which may
            // replace it.
            overTimeFrom = shiftToTime;


            // The overtime type name is chosen by language. A null OvertimeTypeCode becomes 0
            // through GetValueOrDefault before the lookup.
            overTimeFinalPrepare.OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? this._unitOfWork.OverTimeTypeRepo.GetById(overTimeRequest.OvertimeTypeCode.GetValueOrDefault()).Arabic_Name
                : this._unitOfWork.OverTimeTypeRepo.GetById(overTimeRequest.OvertimeTypeCode.GetValueOrDefault()).Name;

            overTimeFinalPrepare.ShiftName = shiftName;
            overTimeFinalPrepare.ShiftFromTime = shiftFromTime;
            overTimeFinalPrepare.ShiftToTime = shiftToTime;
            overTimeFinalPrepare.OverTimeFromAttandance = overTimeFrom;
            overTimeFinalPrepare.OverTimeToAttandance = overTimeTo;
            overTimeFinalPrepare.OverMinutesEvening = _overMinutesEvening;
            overTimeFinalPrepare.OverMinutesMorning = _overMinutesMorning;
            overTimeFinalPrepare.AttandanceOverMinutesEvening = _attandanceOverMinutesEvening;
            overTimeFinalPrepare.AttandanceOverMinutesMorning = _attandanceOverMinutesMorning;



            // Depend-on rules run only when the request depends on something. They may replace the
            // window and overMinutes, or set a message when the linked vacation or permission is
            // missing.
            if (overTimeRequest.DependOn != Convert.ToInt32(OverTimeDependOnCodes.OverTimeNotDependence))
            {
                CheckOverTimeDependOn(overTimeRequest, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom,
                    ref dependOnTimeTo, shiftToTime);

            }

            // msgOverTimeDependOn stays null unless a required vacation or permission was not
            // found. dependOnTimeFrom and dependOnTimeTo are filled only in the permission case.
            overTimeFinalPrepare.OverMinutes = overMinutes;
            overTimeFinalPrepare.MsgOverTimeDependOn = msgOverTimeDependOn;
            overTimeFinalPrepare.DependOnTimeFrom = dependOnTimeFrom;
            overTimeFinalPrepare.DependOnTimeTo = dependOnTimeTo;

            // Each actual split value is the smaller of the attendance value and the requested
            // value. Example: attendance evening 150 and requested evening 120 give 120.
            var actualMinEvening = Math.Min(_attandanceOverMinutesEvening, _overMinutesEvening);
            var actualMinMorning = Math.Min(_attandanceOverMinutesMorning, _overMinutesMorning);

            double? actualMinutes, actualMinutesEvening = actualMinEvening, actualMinutesMorning = actualMinMorning;

            // When any signature on this request is already done, that signature's stored minutes
            // are shown instead of recalculated ones. Otherwise the total is the smaller of the
            // attendance minutes and the requested MinutesCount; for example, 150 and 120 give
            // 120.
            if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(overTimeRequestId))
            {
                Signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(_unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequestId));
                actualMinutes = Signature.ActualMinutes;
                actualMinutesEvening = Signature.ActualMinutesEvening;
                actualMinutesMorning = Signature.ActualMinutesMorning;
            }
            else
                actualMinutes = Math.Min(overMinutes, overTimeRequest.MinutesCount);


            // Pre-fills the signature form with the signature id that was asked for, its request,
            // and the chosen actual minutes.
            var OverTimeRequestFinalSignature = new OverTimeRequestFinalSignatureDto()
            {
                OverTimeRequestFinalSignatureId = finalSigId,
                OverTimeRequestId = overTimeRequestId,
                ActualMinutes = actualMinutes,
                ActualMinutesMorning = actualMinutesMorning,
                ActualMinutesEvening = actualMinutesEvening
            };
            overTimeFinalPrepare.OverTimeRequestFinalSignature = OverTimeRequestFinalSignature;
            return overTimeFinalPrepare;
        }

        /// <summary>
        /// Splits overtime into morning and evening minutes twice: once for the requested
        /// TimeFrom–TimeTo and once for the attendance window, writing both pairs back to the
        /// caller. GetTimeMorning returns the morning part directly and the evening part through
        /// its out parameter. The two Check calls decide whether the next-day or the evening-flag
        /// adjustment below applies.
        /// </summary>
        private void CalcOverTimeMorningAndEvening(OverTimeRequestDto overTimeRequest, ref double attendanceOverMinutesEvening, ref double attendanceOverMinutesMorning, out double overMinutesEvening,
            out double overMinutesMorning, string overTimeTo, string overTimeFrom)
        {
            TimeSpan? eveningSpan;

            var morningSpan = this._unitOfWork.OverTimeTypeRepo.GetTimeMorning(overTimeRequest.TimeFrom, overTimeRequest.TimeTo, out eveningSpan);
            var checkResultMorning = this._unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeMorning(overTimeRequest.TimeFrom, overTimeRequest.TimeTo);
            var checkResultEvening = this._unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeEvening(overTimeRequest.TimeFrom, overTimeRequest.TimeTo, out bool overtimeEvening);

            // The FromTime and ToTime of the morning overtime type define the morning window that
            // both adjustments below use.
            var morningOverTimeType = _unitOfWork.OverTimeTypeRepo.GetById((int)OverTimeTypeCodeEnum.MorningOverTime);

            // For a next-day request that passes the morning check, the stretch from the morning
            // window's FromTime to TimeTo is added to the morning span. Example: morning FromTime
            // 06:00 and TimeTo 08:00 add 2 hours. Otherwise, when the evening check passes and its
            // out flag is set, the morning span becomes the whole morning window.
            if (overTimeRequest.IsNextDay && checkResultMorning)
                morningSpan = morningSpan + (overTimeRequest.TimeTo - morningOverTimeType.FromTime);
            else if (overtimeEvening && checkResultEvening)
                morningSpan = morningOverTimeType.ToTime - morningOverTimeType.FromTime;

            // Spans are rounded to whole minutes, and a null span counts as 0.
            overMinutesEvening = eveningSpan != null ? Math.Round(((TimeSpan)eveningSpan).TotalMinutes) : 0;
            overMinutesMorning = morningSpan != null ? Math.Round(((TimeSpan)morningSpan).TotalMinutes) : 0;

            //********************* الحضور

            if (!string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
            {
                TimeSpan? attendanceEveningSpan;
                TimeSpan? attendanceMorningSpan = this._unitOfWork.OverTimeTypeRepo.GetTimeMorning(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo), out attendanceEveningSpan);
                var AttendancecheckResultMorning = this._unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeMorning(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo));
                var AttendanceotResultEvening = this._unitOfWork.OverTimeTypeRepo.CheckFromAndToTimeEvening(TimeSpan.Parse(overTimeFrom), TimeSpan.Parse(overTimeTo), out bool overtimeEveningatten);

                // These are the same next-day and evening adjustments as for the request, but they
                // use the parsed attendance end instead of the requested TimeTo.
                if (overTimeRequest.IsNextDay && AttendancecheckResultMorning)
                    attendanceMorningSpan = attendanceMorningSpan + (TimeSpan.Parse(overTimeTo) - morningOverTimeType.FromTime);
                else if (overtimeEveningatten && AttendanceotResultEvening)
                    attendanceMorningSpan = morningOverTimeType.ToTime - morningOverTimeType.FromTime;

                // A null attendance span yields 0 minutes through GetValueOrDefault.
                attendanceOverMinutesEvening = Math.Round(attendanceEveningSpan.GetValueOrDefault().TotalMinutes);
                attendanceOverMinutesMorning = Math.Round(attendanceMorningSpan.GetValueOrDefault().TotalMinutes);
            }
        }

        /// <summary>
        /// Replaces the overtime window and minutes according to what the request depends on. When
        /// the vacation or permission is missing, it only sets msgOverTimeDependOn and returns,
        /// leaving the other ref values as they were. A DependOn value other than vacation or
        /// permission changes nothing.
        /// </summary>
        private void CheckOverTimeDependOn(OverTimeRequestDto overTimeRequest, ref string overTimeTo, ref string overTimeFrom, ref double overMinutes, ref string msgOverTimeDependOn, ref string dependOnTimeFrom,
            ref string dependOnTimeTo, string shiftToTimeStr = "")
        {
            if (overTimeRequest.DependOn == Convert.ToInt32(OverTimeDependOnCodes.OverTimeDependenceOnVacation))
            {
                // Vacation case: the employee's time-based vacation between RequestDate and
                // RequestDateTo supplies the window; a null RequestDateTo becomes
                // DateTime.MinValue. Example: a vacation from 14:00 to 17:30 gives overMinutes
                // 1050 − 840 = 210.
                var employeeVacation = _unitOfWork.CombinedVacationRequestRepo.CheckIfEmpHaveVacationByTime(overTimeRequest.EmployeeId, overTimeRequest.RequestDate, overTimeRequest.RequestDateTo.GetValueOrDefault());
                if (employeeVacation == null)
                {
                    msgOverTimeDependOn = OverTimeRequestRes.MsgEmpDontHaveVacationByTime;
                    return;
                }
                overTimeFrom = employeeVacation.TimeFrom.ToString();
                overTimeTo = employeeVacation.TimeTo.ToString();
                overMinutes = employeeVacation.TimeTo.GetValueOrDefault().TotalMinutes - employeeVacation.TimeFrom.GetValueOrDefault().TotalMinutes;
            }

            else if (overTimeRequest.DependOn == Convert.ToInt32(OverTimeDependOnCodes.OverTimeDependenceOnPermissions))
            {
                // The permission case needs a linked PermissionRequestId. Without one, only the
                // message is set.
                if (overTimeRequest.PermissionRequestId == null)
                {
                    msgOverTimeDependOn = OverTimeRequestRes.MsgEmpDontHavePermissionsRequest;
                    return;
                }
                var permission = _unitOfWork.PermissionRequestRepo.GetById((long)overTimeRequest.PermissionRequestId);
                // Permission times are reported separately in dependOnTimeFrom and dependOnTimeTo.
                // The window and minutes are cleared first, so a permission that ends at or before
                // the shift end yields 0 minutes and an empty window.
                dependOnTimeFrom = permission.TimeFrom.ToString();
                dependOnTimeTo = permission.TimeTo.ToString();
                overTimeFrom = string.Empty;
                overTimeTo = string.Empty;
                overMinutes = 0;
                TimeSpan shiftToTime = default(TimeSpan);

                // When the shift end falls strictly inside the permission, only the part after the
                // shift end counts. Example: shift end 16:00 and permission 15:00–18:00 give the
                // window 16:00–18:00 and 120 minutes.
                if (!string.IsNullOrEmpty(shiftToTimeStr) && TimeSpan.TryParse(shiftToTimeStr, out shiftToTime))
                {
                    if (shiftToTime > permission.TimeFrom && shiftToTime < permission.TimeTo)
                    {
                        overTimeFrom = shiftToTime.ToString();
                        overTimeTo = permission.TimeTo.ToString();
                        overMinutes = permission.TimeTo.TotalMinutes - shiftToTime.TotalMinutes;
                        return;
                    }
                }

                // Otherwise the whole permission counts when it starts at or after the shift end.
                // Example: shift end 16:00 and permission 17:00–19:00 give 120 minutes. An empty
                // or unparsable shift end leaves shiftToTime at 00:00, so any permission passes
                // this test.
                if (permission.TimeFrom >= shiftToTime)
                {
                    overTimeFrom = permission.TimeFrom.ToString();
                    overTimeTo = permission.TimeTo.ToString();
                    overMinutes = permission.TimeTo.TotalMinutes - permission.TimeFrom.TotalMinutes;
                }
            }
        }
        /// <summary>
        /// Fills the shift name and times for ShiftCode; a code of 0 or less leaves all three
        /// outputs empty. For ShiftTimeTypeEnum.داثم the shift's stored from and to strings are
        /// used. For ShiftTimeTypeEnum.مرن with a recorded AcTimeIn, from is AcTimeIn and to is
        /// AcTimeIn plus WorkingHours. Any other case sets the name but leaves the times empty.
        /// </summary>
        private void GetShiftDetails(int ShiftCode, out string ShiftName, out string shiftFromTime, out string shiftToTime, EmployeeOverTimeAttandace employeeOverTime)
        {
            ShiftName = string.Empty;
            shiftFromTime = string.Empty;
            shiftToTime = string.Empty;
            if (ShiftCode > 0)
            {
                var shiftType = _unitOfWork.WfCommenRepo.GetShiftsType(ShiftCode);
                ShiftName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ? shiftType.Arabic_Name : shiftType.Name;

                if (shiftType.ShiftTimeTypeCode == (int)ShiftTimeTypeEnum.داثم)
                {
                    shiftFromTime = shiftType.ShiftTimeFrom;
                    shiftToTime = shiftType.ShiftTimeTo;
                }

                else if (shiftType.ShiftTimeTypeCode == (int)ShiftTimeTypeEnum.مرن && !string.IsNullOrEmpty(employeeOverTime.AcTimeIn))
                {
                    shiftFromTime = employeeOverTime.AcTimeIn;
                    var _AcTimeInarr = employeeOverTime.AcTimeIn.Split(':');
                    // AcTimeIn is read as "HH:mm" and the seconds are dropped. Example: AcTimeIn
                    // 07:30 and WorkingHours 8.5 give 510 minutes, so shiftToTime is "16:00:00".
                    // The int cast drops any fractional minute of WorkingHours × 60.
                    TimeSpan actualTimeIn = new TimeSpan(Convert.ToInt32(_AcTimeInarr[0]), Convert.ToInt32(_AcTimeInarr[1]), 0);
                    shiftToTime = (actualTimeIn.Add(new TimeSpan(0, (int)(shiftType.WorkingHours.GetValueOrDefault() * 60), 0))).ToString();
                }
            }

        }

        /// <summary>
        /// لجلب اسم نوع الاعتماد
        /// </summary>
        /// <param name="lookupCode"></param>
        /// <returns></returns>
        public string GetOvertimeDependOnType(int lookupCode)
        {
            // Returns the display name of the first lookup entry whose LookupCode equals the given
            // DependOn code.
            return LookupResources.GetOvertimeDependOnType().Where(p => p.LookupCode == lookupCode).FirstOrDefault().LookupName;

        }

        /// <summary>
        ///  اداة التوقيع
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public int SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto dto)
        {
            // The order matters here. For non-refused signatures the actual minutes are recomputed
            // before validation, so the hour checks in ValidateSaveSignature see the recalculated
            // values. Refused signatures keep what the caller sent and also skip those hour
            // checks.
            if (dto.Approved != Convert.ToByte(WfApprovalStatus.Refused))
                this.SetPropAndValidateWhenSaveFromIndex(dto);

            this.ValidateSaveSignature(dto);

            // The time text and Hijri date are derived from SignatureDate; a null date becomes
            // DateTime.MinValue, which gives "00:00:00". Turn is set to Done, which is the value
            // ValidateSaveSignature rejects on a later attempt to sign the same row.
            dto.SignatureTime = dto.SignatureDate.GetValueOrDefault().ToString("HH:mm:ss");
            dto.SignatureDateHijri = DateUtilities.ConvertDateToHijri(dto.SignatureDate.GetValueOrDefault(), 0);
            dto.Turn = Convert.ToInt32(WfSignaturesOperationEnum.Done);

            // Request fields (cost center, effect code and, when configured, the attendance-based
            // times and cost) are updated only for non-refused signatures, and this happens before
            // the signature row is saved.
            if (dto.Approved != Convert.ToByte(WfApprovalStatus.Refused))
                this.UpdateRequestCostCenterBeforSaveSignature(dto);

            var overTimeFinalSignature = this._mapper.Map<DAL.Workflow.Entities.AdministrativeRequests.OverTimeRequestFinalSignature>(dto);
            long nextSignatureCode;
            // The repository saves the signature, returns the next signer's user code, and reports
            // the next signature's id through nextSignatureCode. The code below treats values
            // above 0 as meaning that a next step exists.
            var UserCodeSignatureNext = _unitOfWork.OverTimeRequestFinalSignatureRepo.SaveOverTimeFinalSignatures(overTimeFinalSignature, out nextSignatureCode);

            // The commit happens before notifications, so mail and push sending run after the
            // signature and request changes are stored. The request is reloaded for them.
            _unitOfWork.Commit();
            if (SendMailData.IsSendMail)
            {
                var overTimeRequest = this._unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
                var overTimeRequestDto = this._mapper.Map<OverTimeRequestDto>(overTimeRequest);
                // SendMail returns the ids of users notified after the track; they are passed on
                // unchanged to the push notification.
                var UsersNotifAfterTrack = SendMail(dto, UserCodeSignatureNext, overTimeRequestDto);
                var stepNumberNext = 0;
                // The next signature's step number is looked up only when a next signature exists;
                // otherwise 0 is sent.
                if (nextSignatureCode > 0)
                    stepNumberNext = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureStepNumber(nextSignatureCode);

                // In the push payload, RequestStatus is Pending while a next signer exists and
                // this signer's decision otherwise. NotificationTemplateCode starts from this
                // decision and may be replaced inside SendFirebaseNotification.
                var firebaseNotification = new FirebaseNotificationCommenDto
                {
                    RequestType = (int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig,
                    NextUserId = UserCodeSignatureNext,
                    AddBy = overTimeRequest.RecordAddBy,
                    EmployeeCode = overTimeRequest.EmployeeId,
                    RequestDate = overTimeRequest.RequestDate,
                    CurrentUserCode = dto.UserId,
                    UsersNotifAfterTrack = UsersNotifAfterTrack,
                    NotificationTemplateCode = GetNotificationTemplateForRequest(dto.Approved),
                    FirebaseRequestDataDto = new FirebaseRequestDataDto
                    {
                        RequestId = dto.OverTimeRequestId,
                        SignatureId = nextSignatureCode,
                        StepNumber = stepNumberNext,
                        RequestStatus = UserCodeSignatureNext > 0 ? (byte)WfApprovalStatus.Pending : dto.Approved,
                        RequestType = (int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig
                    }
                };
                SendFirebaseNotification(overTimeRequestDto, firebaseNotification);
            }

            // Returns the next signer's user code. The push status above uses a value above 0 to
            // mean that another signer follows.
            return UserCodeSignatureNext;
        }

        /// <summary>
        /// Builds a partial OverTimeRequestDto holding only the fields that may be written back:
        /// id, cost center and effect code. When WFOvertimeFinalFromTimeAttandanceOnly is on, it
        /// also holds times, type, minutes, hours and cost taken from the attendance window.
        /// </summary>
        private void UpdateRequestCostCenterBeforSaveSignature(OverTimeRequestFinalSignatureDto dto)
        {
            var _overTimeRequestDto = new OverTimeRequestDto();
            _overTimeRequestDto.OverTimeRequestId = dto.OverTimeRequestId;
            _overTimeRequestDto.CostCenter = dto.CostCenter;
            _overTimeRequestDto.OvertimeEffectCode = dto.OvertimeEffectCode;
            var expandFromTimeAttandance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly));
            var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);

            if (expandFromTimeAttandance)
            {
                // The attendance window strings on the DTO are split as "HH:mm", so seconds are
                // dropped. In this mode they must be set, which
                // SetPropAndValidateWhenSaveFromIndex or PrepareOverTimeFinal does.
                string[] timeFrom = dto.OverTimeFromAttandance.Split(':'),
                       timeTo = dto.OverTimeToAttandance.Split(':');

                _overTimeRequestDto.TimeFrom = new TimeSpan(Convert.ToInt32(timeFrom[0]), Convert.ToInt32(timeFrom[1]), 0);
                _overTimeRequestDto.TimeTo = new TimeSpan(Convert.ToInt32(timeTo[0]), Convert.ToInt32(timeTo[1]), 0);

                _overTimeRequestDto.OvertimeTypeCode = dto.OvertimeTypeCode;
                _overTimeRequestDto.UpdatedFromFinal = true;
                // Minutes are the difference of the two rounded totals. Example: 17:00–20:30 gives
                // 1230 − 1020 = 210 minutes.
                _overTimeRequestDto.MinutesCount = Math.Round(((TimeSpan)_overTimeRequestDto.TimeTo).TotalMinutes) -
                    Math.Round(((TimeSpan)_overTimeRequestDto.TimeFrom).TotalMinutes);
                _overTimeRequestDto.DepartmentApproval = dto.Approved;
                // The type's Factor applies, except that for effect Balance a non-null
                // BalanceFactor above 0 replaces it.
                var OverTimeType = _unitOfWork.OverTimeTypeRepo.GetById(dto.OvertimeTypeCode);
                var factor = OverTimeType.Factor;

                if (_overTimeRequestDto.OvertimeEffectCode == Convert.ToInt32(OverTimeEffectCodeEnum.Balance) &&
                    OverTimeType.BalanceFactor != null && ((double)OverTimeType.BalanceFactor) > 0)
                    factor = (double)OverTimeType.BalanceFactor;

                // Worked numbers: 210 minutes with factor 1.5 give 315 minutes after factor.
                // HoursCount is Math.Round(3.5) = 4, because the default rounding sends .5 to the
                // even neighbour, so HoursCountAfterFactor is 6.
                _overTimeRequestDto.MinutesCountAfterFactor = _overTimeRequestDto.MinutesCount * factor;
                _overTimeRequestDto.HoursCount = (Math.Round(_overTimeRequestDto.MinutesCount / 60));
                _overTimeRequestDto.HoursCountAfterFactor = _overTimeRequestDto.HoursCount * factor;

                // The hour price is the amount of salary band 1 divided by the configured monthly
                // working days and then by daily working hours. Cost is HoursCountAfterFactor ×
                // hour price, rounded to 2 places. Example: 9600 / 30 / 8 = 40, and 6 hours give
                // 240. An employee with no band 1 amount gets a cost of 0.
                var salary = this._unitOfWork.EmployeeRepo.GetEmployeeSalaryDetails(overTimeRequest.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage)
                    .Where(p => p.BandCode == 1).Select(p => p.Amount).FirstOrDefault();

                var monthelyWorkingDays = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMonthelyWorkingDays));
                var DailyWorkingHours = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFDailyWorkingHours));

                var hourPrice = salary.GetValueOrDefault() / monthelyWorkingDays / DailyWorkingHours;
                _overTimeRequestDto.Cost = Math.Round(((double)_overTimeRequestDto.HoursCountAfterFactor * hourPrice), 2);

            }

            // The request is written only when the attendance times were recalculated or when the
            // cost center or effect code differs from the stored request. The attendance-only flag
            // is passed on to UpdateCostCenterInRequest together with the entity.
            if (expandFromTimeAttandance || overTimeRequest.CostCenter != dto.CostCenter ||
                overTimeRequest.OvertimeEffectCode != dto.OvertimeEffectCode)
            {
                var entityRequest = _mapper.Map<DAL.Workflow.Entities.AdministrativeRequests.OverTimeRequest>(_overTimeRequestDto);
                this._unitOfWork.OverTimeRequestFinalSignatureRepo.UpdateCostCenterInRequest(entityRequest, expandFromTimeAttandance);
            }
        }

        /// <summary>
        /// Runs only when dto.FromSaveIndex is set. It fills dto's actual minutes, and in
        /// attendance-only mode its type and window, by repeating the attendance calculation used
        /// on the preparation screen, but it throws CustomException where that screen only flags an
        /// error. Once another signature is done, that signature's stored minutes are copied
        /// instead.
        /// </summary>
        private void SetPropAndValidateWhenSaveFromIndex(OverTimeRequestFinalSignatureDto dto)
        {
            // All four settings are read before the FromSaveIndex check, so they are fetched even
            // when the method does nothing else.
            object OverTimeStartPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction);
            var calculateOvertimeBeforeShift = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WfCalculateOvertimeBeforeShift));
            var dontExceedMaxOverTime = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalDontExceedMaxOverTime));
            var maxOverTimesCountHour = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount));

            if (dto.FromSaveIndex)
            {
                // The request is loaded once and serves both branches: the recalculation, or the
                // lookup of the done signature.
                var haveAnySignatureDone = _unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(dto.OverTimeRequestId);
                var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
                if (!haveAnySignatureDone)
                {
                    var expandFromTimeAttandance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly));

                    var startPeriod = overTimeRequest.RequestDate;

                    double attandanceOverMinutesEvening = 0, attandanceOverMinutesMorning = 0, actualOverMinutesEvening, actualOverMinutesMorning;

                    // The request date is the period start for the attendance query, with the same
                    // WFStartPeriodTransaction value that the other paths use.
                    EmployeeOverTimeAttandace employeeOverTimeAttandace = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeRequest.EmployeeId,
                        startPeriod, Convert.ToInt32(OverTimeStartPeriodTransaction));
                    var overTimeTo = employeeOverTimeAttandace.overTimeTo;
                    var overTimeFrom = employeeOverTimeAttandace.overTimeFrom;
                    var ShiftCode = employeeOverTimeAttandace.ShiftCode;
                    var overMinutes = employeeOverTimeAttandace.overMinutes;
                    //ShiftFlexible شفت مرن
                    if (employeeOverTimeAttandace.ShifFlexible)
                    {
                        // Flexible shift: a work time shorter than ShiftWorkingHours rejects the
                        // save. Otherwise the overtime start is moved back from the attendance end
                        // by the hours worked beyond the shift. Example: WorkMinutes 600 is 10
                        // hours; with an 8-hour shift and an end of 19:30, the start becomes
                        // 17:30.
                        var workHours = employeeOverTimeAttandace.WorkMinutes / 60d;

                        //لا تحسب له اضافي لانه عدد دقائق عمله اقل من عدد ساعات الشفت
                        if (employeeOverTimeAttandace.ShiftWorkingHours > workHours)
                            throw new CustomException(string.Format(OverTimeRequestRes.MsgForEmployee, overTimeRequest.EmployeeId) + ValidationMessageRes.MsgOvertimeAttandanceNotVaild + " " + overTimeRequest.RequestDate.ToString("yyyy-MM-dd"));

                        var _overTimeTo = overTimeTo.Split(':');
                        TimeSpan _overTimeToattendance = new TimeSpan(Convert.ToInt32(_overTimeTo[0]), Convert.ToInt32(_overTimeTo[1]), 0);

                        //حسبت الاضافي اقل 
                        var calcOverDiffHour = workHours - employeeOverTimeAttandace.ShiftWorkingHours;

                        var newOverTimeFrom = _overTimeToattendance.Add(TimeSpan.FromHours(-calcOverDiffHour));
                        overTimeFrom = newOverTimeFrom.ToString();

                        // Rebuilding the time from its hour and minute parts drops the seconds
                        // left by a fractional hour shift. Example: 17:29:24 becomes 17:29:00.
                        var _overTimeFrom = overTimeFrom.Split(':');
                        newOverTimeFrom = new TimeSpan(Convert.ToInt32(_overTimeFrom[0]), Convert.ToInt32(_overTimeFrom[1]), 0);
                        overTimeFrom = newOverTimeFrom.ToString();
                    }

                    if (expandFromTimeAttandance)
                    {
                        // In attendance-only mode the save cannot continue without both attendance
                        // times.
                        if (string.IsNullOrEmpty(overTimeFrom) || string.IsNullOrEmpty(overTimeTo))
                        {
                            throw new CustomException(OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild);
                        }
                    }

                    // With the before-shift option on, when the requested TimeTo is at or before
                    // the shift start and a time-in was recorded, overtime is the span from the
                    // actual time in to the shift start. Example: time in 06:00 and shift start
                    // 08:00 give 120 minutes.
                    if (calculateOvertimeBeforeShift)
                    {
                        string[] shiftTimeFromarr;
                        TimeSpan ShiftTimeFrom;
                        if (employeeOverTimeAttandace.ShiftTimeFrom != null)
                        {
                            shiftTimeFromarr = employeeOverTimeAttandace.ShiftTimeFrom.Split(':');
                            ShiftTimeFrom = new TimeSpan(Convert.ToInt32(shiftTimeFromarr[0]), Convert.ToInt32(shiftTimeFromarr[1]), 0);
                            //لا تحسب اضافي لما بعد البداية فقط
                            if (overTimeRequest.TimeTo <= ShiftTimeFrom && !string.IsNullOrEmpty(employeeOverTimeAttandace.AcTimeIn))
                            {
                                overTimeFrom = employeeOverTimeAttandace.AcTimeIn;
                                var AcTimeInarr = overTimeFrom.Split(':');
                                TimeSpan actualTimeIn = new TimeSpan(Convert.ToInt32(AcTimeInarr[0]), Convert.ToInt32(AcTimeInarr[1]), 0);

                                overTimeTo = employeeOverTimeAttandace.ShiftTimeFrom;

                                var _overTimeTo = overTimeTo.Split(':');

                                TimeSpan _overTimeToattendance = new TimeSpan(Convert.ToInt32(_overTimeTo[0]), Convert.ToInt32(_overTimeTo[1]), 0);

                                overMinutes = (_overTimeToattendance - actualTimeIn).TotalMinutes;
                            }
                        }
                    }

                    // In attendance-only mode, the overtime type is re-derived from the attendance
                    // window through GetOverTimeFactor. It is written into both the loaded request
                    // and dto, together with the window strings that
                    // UpdateRequestCostCenterBeforSaveSignature splits later.
                    if (expandFromTimeAttandance && !string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
                    {
                        string[] attendanceOverTimeFrom, attendanceOverTimeTo;

                        attendanceOverTimeFrom = overTimeFrom.Split(':');
                        TimeSpan _attandanceOverTimeFrom = new TimeSpan(Convert.ToInt32(attendanceOverTimeFrom[0]), Convert.ToInt32(attendanceOverTimeFrom[1]), 0);

                        attendanceOverTimeTo = overTimeTo.Split(':');
                        TimeSpan _attandanceOverTimeTo = new TimeSpan(Convert.ToInt32(attendanceOverTimeTo[0]), Convert.ToInt32(attendanceOverTimeTo[1]), 0);

                        overTimeRequest.OvertimeTypeCode = GetOverTimeFactor(overTimeRequest.EmployeeId, overTimeRequest.RequestDate, _attandanceOverTimeFrom, _attandanceOverTimeTo, false, false).OvertimeTypeCode;
                        dto.OvertimeTypeCode = overTimeRequest.OvertimeTypeCode.GetValueOrDefault();
                        dto.OverTimeFromAttandance = overTimeFrom;
                        dto.OverTimeToAttandance = overTimeTo;
                    }



                    // The request is mapped after the type override, so the branch below uses the
                    // attendance-derived type.
                    OverTimeRequestDto overTimeRequestDto = _mapper.Map<OverTimeRequestDto>(overTimeRequest);

                    string dependOnTimeFrom = string.Empty;

                    if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                    {
                        CalcOverTimeMorningAndEvening(overTimeRequestDto, ref attandanceOverMinutesEvening, ref attandanceOverMinutesMorning,
                 out actualOverMinutesEvening, out actualOverMinutesMorning, overTimeTo, overTimeFrom);

                        // Only when both the cap option and attendance-only mode are on are the
                        // attendance split minutes trimmed to WFMaxOverTimeHoursCount hours.
                        if (dontExceedMaxOverTime)
                        {
                            if (expandFromTimeAttandance)
                            {
                                RecalcaOverTimeMinuteEveningAndMoriningDependOnMaxOverTime(maxOverTimesCountHour, overTimeFrom, overTimeRequestDto, ref attandanceOverMinutesEvening, ref attandanceOverMinutesMorning);
                            }
                        }

                        // Attendance-only mode takes the attendance minutes outright; otherwise
                        // the smaller of the attendance and requested values is used. Example:
                        // attendance 150 and requested 120 give 120, or 150 in attendance-only
                        // mode.
                        double? actualMinutesEvening = expandFromTimeAttandance || attandanceOverMinutesEvening < actualOverMinutesEvening ? attandanceOverMinutesEvening : actualOverMinutesEvening;
                        double? actualMinutesMorning = expandFromTimeAttandance || attandanceOverMinutesMorning < actualOverMinutesMorning ? attandanceOverMinutesMorning : actualOverMinutesMorning;

                        dto.ActualMinutesMorning = actualMinutesMorning;
                        dto.ActualMinutesEvening = actualMinutesEvening;
                    }
                    else
                    {
                        // The shift end is written into dependOnTimeTo and then copied into
                        // overTimeFrom. It is also passed as the shift end for the permission
                        // rule, which may overwrite dependOnTimeTo with the permission end.
                        string msgOverTimeDependOn = null, dependOnTimeTo = string.Empty, shiftName , shiftFromTime;
                        GetShiftDetails(ShiftCode, out shiftName, out shiftFromTime, out dependOnTimeTo, employeeOverTimeAttandace);

                        overTimeFrom = dependOnTimeTo;

                        if (overTimeRequestDto.DependOn != Convert.ToInt32(OverTimeDependOnCodes.OverTimeNotDependence))
                            CheckOverTimeDependOn(overTimeRequestDto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom, ref dependOnTimeTo,
                                dependOnTimeTo);

                        // The total actual minutes are the attendance minutes in attendance-only
                        // mode; otherwise they are the smaller of the attendance minutes and the
                        // requested MinutesCount.
                        dto.ActualMinutes = expandFromTimeAttandance || overMinutes < overTimeRequest.MinutesCount ? overMinutes : overTimeRequest.MinutesCount;
                    }

                }
                else
                {
                    // When an earlier signature is done, its stored total and split minutes are
                    // copied into dto unchanged.
                    var overtimeFinalSignatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequest.OverTimeRequestId);
                    var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(overtimeFinalSignatureId);
                    dto.ActualMinutes = signature.ActualMinutes;
                    dto.ActualMinutesEvening = signature.ActualMinutesEvening;
                    dto.ActualMinutesMorning = signature.ActualMinutesMorning;
                }
            }
        }
        /// <summary>
        /// Maps this signer's decision to a push template code: Approved and Refused each get their
        /// own code, and any other value gets the generic final-signature code.
        /// </summary>
        private int GetNotificationTemplateForRequest(byte Approved)
        {
            if ((int)WfApprovalStatus.Approved == Approved)
                return (int)MobileNotifCodesEnum.OverTimeRequestFinalSigApprovedNotif;
            else if ((int)WfApprovalStatus.Refused == Approved)
                return (int)MobileNotifCodesEnum.OverTimeRequestFinalSigRefusedNotif;
            else
                return (int)MobileNotifCodesEnum.OverTimeRequestFinalSigNotif;

        }
        /// <summary>
        /// Runs the save-time checks in order: period closing for the request date and user,
        /// after-track recipients, mandatory comments (only when FromSaveIndex is set), the
        /// signature's turn and owner, and then the configured hour limits for non-refused
        /// decisions. The failures shown here throw CustomException, and an unknown signature id
        /// throws NotExistException.
        /// </summary>
        private void ValidateSaveSignature(OverTimeRequestFinalSignatureDto dto)
        {
            var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);

            ValidateClosingRequest((int)WorkFlowEnums.RequestFinalSigOvertimeWorkflowProcess, overTimeRequest.RequestDate, dto.UserId);
            CheckSendEmailAfterTrackToUserType(dto);

            if (dto.FromSaveIndex)
            {
                // An empty comment fails for Refused or Approved only when the request type's
                // setting makes that comment mandatory. For Inverse an empty comment always fails.
                if (dto.Approved == Convert.ToByte(WfApprovalStatus.Refused) && string.IsNullOrEmpty(dto.SignatureComment))
                {
                    var signatureRefusedComentMandatory = _unitOfWork.WfCommenRepo.CheckSignatureRefusedComentMandatory((int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig);
                    if (signatureRefusedComentMandatory)
                    {
                        throw new CustomException(WorkflowCommonRes.MsgSignatureRefusedComentMandatory);
                    }
                }
                else if (dto.Approved == Convert.ToByte(WfApprovalStatus.Approved) && string.IsNullOrEmpty(dto.SignatureComment))
                {
                    var signatureApprovedCommentMandatory = _unitOfWork.WfCommenRepo.CheckSignatureApprovedComentMandatory((int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig);
                    if (signatureApprovedCommentMandatory)
                    {
                        throw new CustomException(WorkflowCommonRes.MsgSignatureApprovedComentMandatory);
                    }
                }

                else if (dto.Approved == Convert.ToByte(WfApprovalStatus.Inverse) && string.IsNullOrEmpty(dto.SignatureComment))
                {
                    throw new CustomException(WorkflowCommonRes.SignatureCommentInverseRequired);
                }
            }
            // Turn checks: a Done signature has already been acted on, a NotRequiredNow signature
            // has not been reached yet, and a pending signature must belong to dto.UserId.
            var overTimeRequestFinalSig = GetFinalSignatureById(dto.OverTimeRequestFinalSignatureId);

            if (overTimeRequestFinalSig.Turn == Convert.ToInt32(WfSignaturesOperationEnum.Done))
            {
                throw new CustomException(WorkflowCommonRes.SignatureActionTaken);
            }
            else if (overTimeRequestFinalSig.Turn == Convert.ToInt32(WfSignaturesOperationEnum.NotRequiredNow))
            {
                throw new CustomException(WorkflowCommonRes.SignatureNotPendingYourTurn);
            }
            else if (overTimeRequestFinalSig.UserId != dto.UserId)
            {
                throw new CustomException(WorkflowCommonRes.SignatureNotPendingInThisUser);
            }
            // The minimum hours value is converted to int; the maximum and shift-hour values are
            // converted to double.
            var minOverTimeHours = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMinOverTimeHoursCount));
            var maxOverTimeHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount));
            var overTimeShifHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOverTimeNumberShiftHours));


            var totalActualMinutes = dto.ActualMinutes != null ? dto.ActualMinutes : dto.ActualMinutesMorning + dto.ActualMinutesEvening;
            // Hours with 2 decimals. Example: 125 minutes gives 2.08.
            var actualHours = Math.Round(totalActualMinutes.GetValueOrDefault() / 60, 2);
            // Hour limits apply to every decision except Refused. Example: with a minimum of 1 and
            // a maximum of 4, 45 minutes (0.75 h) fail the minimum and 270 minutes (4.5 h) fail
            // the maximum. For the Salary or Balance effect, the hours must also reach
            // WFOverTimeNumberShiftHours.
            if (dto.Approved != Convert.ToByte(WfApprovalStatus.Refused))
            {
                if (actualHours < minOverTimeHours)
                    throw new CustomException(OverTimeRequestRes.MsgActualMinuteValidation);

                if (actualHours > maxOverTimeHours)
                    throw new CustomException(string.Format(OverTimeRequestRes.OverTimeRequired, maxOverTimeHours));

                if (dto.OvertimeEffectCode == (int)OverTimeEffectCodeEnum.Salary || dto.OvertimeEffectCode == (int)OverTimeEffectCodeEnum.Balance)
                {
                    if (actualHours < overTimeShifHours)
                        throw new CustomException(string.Format(OverTimeRequestRes.OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours, overTimeShifHours));

                }
            }
        }
        /// <summary>
        /// Applies when the request type sends email notifications and this is an approval at the
        /// highest step among the request's final signatures. Each user type in the track's
        /// comma-separated SendEmailAfterTrackToUserTypes, such as "2,5", must then resolve to an
        /// employee, unless the track sets SkippSendEmailAfterTrack. The list is parsed with
        /// int.Parse, so a non-numeric entry throws.
        /// </summary>
        private void CheckSendEmailAfterTrackToUserType(OverTimeRequestFinalSignatureDto dto)
        {
            var request = this._unitOfWork.OverTimeRequestRepo.GetById(dto.OverTimeRequestId);
            if (this._unitOfWork.WfCommenRepo.GetRequestType((int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig).SendEmailNotification
                && dto.Approved == (int)WfApprovalStatus.Approved)
            {
                var maxStepNumber = request.WfOverTimeRequestFinalSignatures.Select(x => x.StepNumber).Max();
                var stepNumber = request.WfOverTimeRequestFinalSignatures.FirstOrDefault(x => x.OverTimeRequestFinalSignatureId == dto.OverTimeRequestFinalSignatureId).StepNumber;

                if (maxStepNumber == stepNumber && !string.IsNullOrEmpty(request.TrackCodeNavigation.SendEmailAfterTrackToUserTypes))
                {
                    foreach (var userType in request.TrackCodeNavigation.SendEmailAfterTrackToUserTypes.Split(',').Select(int.Parse).ToList())
                    {
                        var empId = this._unitOfWork.EmployeeRepo.GetEmployeeType(request.EmployeeId, userType);
                        var employee = GetEmployeeByUserType(empId, userType);

                        if (employee == null && !request.TrackCodeNavigation.SkippSendEmailAfterTrack)
                            throw new CustomException(WorkflowCommonRes.MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist);
                    }
                }
            }

        }

        /// <summary>
        /// Builds the signature mail and returns the user ids that SendSignaturedMail reports as
        /// notified after the track. When mail sending is off, it returns an empty list.
        /// </summary>
        private List<int> SendMail(OverTimeRequestFinalSignatureDto dto, int userCode, OverTimeRequestDto requestDto)
        {
            var notifAfterTrackUsers = new List<int>();
            if (SendMailData.IsSendMail)
            {
                var signatoryEmpId = this._unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)SignatoryTypeEnum.User, dto.UserId);
                var signatoryEmployee = GetEmployeeByUserType(signatoryEmpId, (int)SignatoryTypeEnum.User, dto.UserId);

                var emailTemplateAfterTrack = new EmailTemplateDto();
                // Once FinalApproval is no longer Pending, the track's after-track template code
                // is used: the approved one for Approved and the refused one for any other final
                // state.
                if (requestDto.FinalApproval != (int)WfApprovalStatus.Pending)
                {
                    var track = _unitOfWork.TrackRepo.GetById(requestDto.FinalApprovalTrackCode.GetValueOrDefault());
                    var type = requestDto.FinalApproval == (int)WfApprovalStatus.Approved ? track.EmailUserTypeAfterTrackTemplateCode : track.EmailUserTypeRefusedAfterTrackTemplateCode;
                    emailTemplateAfterTrack = GetEmailTemplateForRequest(requestDto, dto.Approved, signatoryEmployee, null, templateAfterTrack: type);
                }

                // Three templates go out. The first is for this decision. The second is for the
                // next signer, built with status 0 and only when userCode is above 0. The third is
                // the after-track template, which stays a blank EmailTemplateDto while the request
                // is pending.
                var signatureMailDto = new SignatureMailDto
                {
                    EmployeeId = requestDto.EmployeeId,
                    RequestCreatedBy = requestDto.RecordAddBy,
                    NextUserTrackCode = userCode,
                    UserId = dto.UserId,
                    RequestId = Convert.ToInt64(requestDto.OverTimeRequestId),
                    TrackCode = requestDto.FinalApprovalTrackCode.GetValueOrDefault(),
                    RequestTypeId = (int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig,
                    Approved = dto.Approved,
                    DepartmentApproval = requestDto.FinalApproval,
                    emailTemplate = GetEmailTemplateForRequest(requestDto, dto.Approved, signatoryEmployee, null),
                    sendingEmailTemplate = userCode <= 0 ? null : GetEmailTemplateForRequest(requestDto, 0, signatoryEmployee, null),
                    emailTemplateAfterTrack = emailTemplateAfterTrack
                };
                notifAfterTrackUsers = SendSignaturedMail(signatureMailDto);
            }
            return notifAfterTrackUsers;
        }

        /// <summary>
        /// Chooses a template by approval status, each at the employee's level code: 0 and 3 give
        /// OverTimeRequestFinalSigMail1Direct, 1 gives OverTimeRequestFinalSigMail1Delegate, and 2
        /// gives OverTimeRequestFinalSigMail1Secretaire. A templateAfterTrack code replaces that
        /// choice. The body, and a non-empty message template, are then filled by Razor from the
        /// request fields.
        /// </summary>
        private EmailTemplateDto GetEmailTemplateForRequest(OverTimeRequestDto overTimeRequest, byte approvalStatus, EmployeeDto signatoryEmployee, EmployeeDto receiverUser, int? templateAfterTrack = null)
        {
            var employee = this._unitOfWork.EmployeeRepo.GetEmployeeInfo(overTimeRequest.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage);
            var emailTemplate = new EmailTemplateDto();
            switch (approvalStatus)
            {
                case 0:
                case 3:
                    emailTemplate = this._mapper.Map<EmailTemplateDto>(
                     this._unitOfWork.WfCommenRepo.GetEmailTemplate((int)MailTemplateCodesEnum.OverTimeRequestFinalSigMail1Direct,
                     levelCode: employee.LevelCode.GetValueOrDefault()));
                    break;
                case 1:
                    emailTemplate = this._mapper.Map<EmailTemplateDto>(
                     this._unitOfWork.WfCommenRepo.GetEmailTemplate((int)MailTemplateCodesEnum.OverTimeRequestFinalSigMail1Delegate,
                     levelCode: employee.LevelCode.GetValueOrDefault()));
                    break;
                case 2:
                    emailTemplate = this._mapper.Map<EmailTemplateDto>(
                     this._unitOfWork.WfCommenRepo.GetEmailTemplate((int)MailTemplateCodesEnum.OverTimeRequestFinalSigMail1Secretaire,
                     levelCode: employee.LevelCode.GetValueOrDefault()));
                    break;
            }

            if (templateAfterTrack != null)
                emailTemplate = this._mapper.Map<EmailTemplateDto>(_unitOfWork.WfCommenRepo.GetEmailTemplateByCode(Convert.ToInt32(templateAfterTrack)));


            var requestType = this._unitOfWork.WfCommenRepo.GetRequestType((int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig);
            var requestTypeDto = this._mapper.Map<WfRequestTypeDto>(requestType);

            var mailFields = GetTemplateFields(
               GetSignatureLink(requestTypeDto, Convert.ToInt64(overTimeRequest.OverTimeRequestId), signatuteType: 0),
                overTimeRequest, signatoryEmployee, receiverUser, employee);

            // Body and message template share one field set built from the request, the signatory,
            // the receiver and the applicant's info, with a signature link to this request.
            emailTemplate.Body = emailTemplate.Body.RazorParse(mailFields);

            if (!string.IsNullOrEmpty(emailTemplate.MessageTemplate))
            {
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.RazorParse(mailFields);
                // The message template is Razor-filled first and then stripped of HTML.
                emailTemplate.MessageTemplate = emailTemplate.MessageTemplate.HTMLStripper();
            }

            // SubjectAppendCode selects the applicant name in Arabic or English to put after the
            // subject, separated by a space. Any other code appends only the space.
            if (emailTemplate.SubjectAppendCode != null)
            {
                string subjectSuffix = string.Empty;

                switch ((SubjectAppendItems)emailTemplate.SubjectAppendCode.Value)
                {
                    case SubjectAppendItems.ApplicantName_Ar:
                        subjectSuffix = employee.Arabic_Name;
                        break;
                    case SubjectAppendItems.ApplicantName_En:
                        subjectSuffix = employee.English_Name;
                        break;
                }

                emailTemplate.Subject = emailTemplate.Subject + " " + subjectSuffix;
            }

            return emailTemplate;
        }

        /// <summary>
        /// Builds the push template from the caller's NotificationTemplateCode first. If the
        /// request already has a final decision, the code is switched to the after-track approved
        /// or refused code and a second template is built. The switched code stays on the object
        /// that SendFirebaseNotificationSig receives.
        /// </summary>
        private void SendFirebaseNotification(OverTimeRequestDto requestDto, FirebaseNotificationCommenDto firebaseNotification)
        {
            firebaseNotification.MobileNotificationTemplate = GetNotificationTemplateForRequest(requestDto, firebaseNotification);

            if (requestDto.FinalApproval != (int)WfApprovalStatus.Pending)
            {
                firebaseNotification.NotificationTemplateCode = requestDto.FinalApproval == (int)WfApprovalStatus.Approved ?
                    (int)MobileNotifCodesEnum.OverTimeRequestFinalApprovedNotifAfterTrack : (int)MobileNotifCodesEnum.OverTimeRequestFinalRefusedNotifAfterTrack;

                firebaseNotification.MobileNotificationTemplateAfterTrack = GetNotificationTemplateForRequest(requestDto, firebaseNotification);
            }

            SendFirebaseNotificationSig(firebaseNotification);
        }

        /// <summary>
        /// Loads the mobile template for the notification code and request type. It fills Body and
        /// Arabic_Body through Razor with the same fields as the mail, using the current user as
        /// signatory and no receiver.
        /// </summary>
        private MobileNotificationTemplateDto GetNotificationTemplateForRequest(OverTimeRequestDto requestDto,
            FirebaseNotificationCommenDto firebaseNotification)
        {

            var empCur = this._unitOfWork.EmployeeRepo.GetEmployeeType(0, (int)SignatoryTypeEnum.User, firebaseNotification.CurrentUserCode);
            var signatoryEmployee = GetEmployeeByUserType(empCur, (int)SignatoryTypeEnum.User, firebaseNotification.CurrentUserCode);
            var employee = this._unitOfWork.EmployeeRepo.GetEmployeeInfo(requestDto.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage);

            var mobileNotificationTemplateEntity = this._unitOfWork.WfCommenRepo.GetTemplateByNotificationTypeForRequest(firebaseNotification.NotificationTemplateCode, firebaseNotification.RequestType, 0);
            var mobileNotificationTemplate = this._mapper.Map<MobileNotificationTemplateDto>(mobileNotificationTemplateEntity);


            var requestType = this._unitOfWork.WfCommenRepo.GetRequestType((int)WorkflowRequestTypeEnum.OverTimeRequestFinalSig);
            var requestTypeDto = this._mapper.Map<WfRequestTypeDto>(requestType);

            var mailFields = GetTemplateFields(
               GetSignatureLink(requestTypeDto, Convert.ToInt64(requestDto.OverTimeRequestId), signatuteType: 0),
                requestDto, signatoryEmployee, null, employee);

            mobileNotificationTemplate.Body = mobileNotificationTemplate.Body.RazorParse(mailFields);

            mobileNotificationTemplate.Arabic_Body = mobileNotificationTemplate.Arabic_Body.RazorParse(mailFields);

            return mobileNotificationTemplate;
        }
        /// <summary>
        /// Builds the field set for templates: the request date as yyyy-MM-dd, minutes and hours as
        /// text, and empty strings when the signatory or receiver is null.
        /// </summary>
        private static OverTimeRequestFields GetTemplateFields(string signatureLink, OverTimeRequestDto overTimeRequest, EmployeeDto signatoryEmployee,
            EmployeeDto receiverUser, EmployeeInfo employee)

        {
            return new OverTimeRequestFields
            {
                SignatureLink = signatureLink,
                EmployeeName = employee.English_Name,
                EmployeeNameAr = employee.Arabic_Name,
                RequestDate = overTimeRequest.RequestDate.ToString("yyyy-MM-dd"),
                DepartmentName = employee.DepartmentName,
                DepartmentNameAr = employee.DepartmentNameAr,
                SectionName = employee.SectionName,
                SectionNameAr = employee.SectionNameAr,
                TotalMinutes = overTimeRequest.MinutesCount.ToString(),
                TotalHours = overTimeRequest.HoursCount.ToString(),
                SignatoryName = signatoryEmployee == null ? string.Empty : signatoryEmployee.English_Name,
                SignatoryNameAr = signatoryEmployee == null ? string.Empty : signatoryEmployee.Arabic_Name,
                ReceiverUserNameAr = receiverUser == null ? string.Empty : receiverUser.Arabic_Name,
                ReceiverUserNameEn = receiverUser == null ? string.Empty : receiverUser.English_Name,
            };
        }
        /// <summary>
        /// Builds the final-signature screen for request id: the request (with its attachment when
        /// FileName is set), employee info, whether an approval comment is mandatory, the shift and
        /// attendance window, the morning/evening split, depend-on results, actual minutes, factors
        /// and balance days. A missing attendance window in attendance-only mode is reported
        /// through ErrorMessage and CantEdit, while a flexible shift with too few hours still
        /// throws.
        /// </summary>
        public async Task<OverTimeFinalSigDetailsDto> PrepareOverTimeFinal(long id)
        {
            var overTimeFinalPrepare = new OverTimeFinalSigDetailsDto();

            var overTimeRequest = this._unitOfWork.OverTimeRequestRepo.GetById(id);
            var overTimeRequestDto = this._mapper.Map<OverTimeRequestDto>(overTimeRequest);

            // The attachment is loaded only when a file name is stored, from Azure or not
            // according to WFWorkedAzure.
            if (!string.IsNullOrEmpty(overTimeRequestDto.FileName))
            {
                var azure = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFWorkedAzure));
                await GetAttachment(overTimeRequestDto, azure);
            }

            overTimeFinalPrepare.OverTimeRequest = overTimeRequestDto;
            var employeeEntity = _unitOfWork.EmployeeRepo.GetEmployeeInfo(overTimeRequestDto.EmployeeId, ApplicationContext.AppConfiguration.CurrentLanguage);

            var employeeDto = this._mapper.Map<EmployeeInfoOutPutDto>(employeeEntity);

            overTimeFinalPrepare.EmployeeInfo = employeeDto;
            var requestType = this._unitOfWork.WfCommenRepo.GetRequestType((int)WorkFlowEnums.RequestFinalSigOvertimeWorkflowProcess);

            overTimeFinalPrepare.SignatureApprovedCommentMandatory = requestType.SignatureApprovedComentMandatory;

            object OverTimeStartPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction);
            var expandFromTimeAttandance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly));
            var calculateOvertimeBeforeShift = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WfCalculateOvertimeBeforeShift));

            double attendanceOverMinutesEvening = 0, attendanceOverMinutesMorning = 0, overMinutesEvening = 0, overMinutesMorning = 0;

            EmployeeOverTimeAttandace employeeOverTimeAttandace = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(overTimeRequestDto.EmployeeId,
                overTimeRequestDto.RequestDate, Convert.ToInt32(OverTimeStartPeriodTransaction));
            var overTimeTo = employeeOverTimeAttandace.overTimeTo;
            var overTimeFrom = employeeOverTimeAttandace.overTimeFrom;
            var ShiftCode = employeeOverTimeAttandace.ShiftCode;
            var overMinutes = employeeOverTimeAttandace.overMinutes;
            var calcOvertimeBeforeShiftOnly = false;

            // Before-shift-only is decided up front from the raw attendance. The option must be
            // on, IgnoreMinutesBeforeTimeIn off, the requested TimeTo at or before the shift
            // start, and TimeFrom at or after the actual time in. Example: time in 06:00, shift
            // start 08:00 and a request for 06:30–08:00 give true.
            if (employeeOverTimeAttandace.ShiftTimeFrom != null)
            {
                var shiftTimeFromarr = employeeOverTimeAttandace.ShiftTimeFrom.Split(':');
                TimeSpan shiftTimeFrom = new TimeSpan(Convert.ToInt32(shiftTimeFromarr[0]), Convert.ToInt32(shiftTimeFromarr[1]), 0);

                var acTimeInarr = employeeOverTimeAttandace.AcTimeIn.Split(':');
                TimeSpan? actualTimeIn = null;
                // An empty or single-part AcTimeIn leaves the time in unknown, so the request is
                // not counted as before-shift only.
                if (acTimeInarr[0] != "" && acTimeInarr.Length > 1)
                    actualTimeIn = new TimeSpan(Convert.ToInt32(acTimeInarr[0]), Convert.ToInt32(acTimeInarr[1]), 0);

                calcOvertimeBeforeShiftOnly = calculateOvertimeBeforeShift && !employeeOverTimeAttandace.IgnoreMinutesBeforeTimeIn &&
                    overTimeRequestDto.TimeTo <= shiftTimeFrom && overTimeRequestDto.TimeFrom >= actualTimeIn;
            }

            //ShiftFlexible شفت مرن
            if (employeeOverTimeAttandace.ShifFlexible)
            {
                // Flexible shift: fewer worked hours than the shift needs throws. Otherwise the
                // start is moved back from the attendance end by the extra hours and then trimmed
                // to hours and minutes. Example: 9.5 hours worked on an 8-hour shift ending 18:00
                // give a start of 16:30.
                var workHours = employeeOverTimeAttandace.WorkMinutes / 60d;

                //لا تحسب له اضافي لانه عدد دقائق عمله اقل من عدد ساعات الشفت
                if (employeeOverTimeAttandace.ShiftWorkingHours > workHours)
                    throw new CustomException(string.Format(OverTimeRequestRes.MsgForEmployee, overTimeRequestDto.EmployeeId) + ValidationMessageRes.MsgOvertimeAttandanceNotVaild + " " + overTimeRequestDto.RequestDate.ToString("yyyy-MM-dd"));

                var _overTimeTo = overTimeTo.Split(':');
                TimeSpan _overTimeToattendance = new TimeSpan(Convert.ToInt32(_overTimeTo[0]), Convert.ToInt32(_overTimeTo[1]), 0);

                var calcOverDiffHour = workHours - employeeOverTimeAttandace.ShiftWorkingHours;

                var newOverTimeFrom = _overTimeToattendance.Add(TimeSpan.FromHours(-calcOverDiffHour));
                overTimeFrom = newOverTimeFrom.ToString();

                var _overTimeFrom = overTimeFrom.Split(':');
                newOverTimeFrom = new TimeSpan(Convert.ToInt32(_overTimeFrom[0]), Convert.ToInt32(_overTimeFrom[1]), 0);
                overTimeFrom = newOverTimeFrom.ToString();
            }

            // In attendance-only mode, a missing attendance start or end marks the screen as not
            // editable and sets an error message instead of throwing.
            if (expandFromTimeAttandance)
            {
                if (string.IsNullOrEmpty(overTimeFrom) || string.IsNullOrEmpty(overTimeTo))
                {
                    overTimeFinalPrepare.ErrorMessage = OverTimeRequestRes.MsgOvertimeFinalFromTimeAttandanceNotVaild;
                    overTimeFinalPrepare.CantEdit = true;
                }
            }

            // With a full window in attendance-only mode, the overtime type shown and used below
            // is re-derived from the attendance times through GetOverTimeFactor.
            if (expandFromTimeAttandance && !string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
            {
                string[] attendanceOverTimeFrom, attendanceOverTimeTo;

                attendanceOverTimeFrom = overTimeFrom.Split(':');
                TimeSpan _attandanceOverTimeFrom = new TimeSpan(Convert.ToInt32(attendanceOverTimeFrom[0]), Convert.ToInt32(attendanceOverTimeFrom[1]), 0);

                attendanceOverTimeTo = overTimeTo.Split(':');
                TimeSpan _attandanceOverTimeTo = new TimeSpan(Convert.ToInt32(attendanceOverTimeTo[0]), Convert.ToInt32(attendanceOverTimeTo[1]), 0);

                overTimeRequestDto.OvertimeTypeCode = GetOverTimeFactor(overTimeRequestDto.EmployeeId, overTimeRequestDto.RequestDate, _attandanceOverTimeFrom, _attandanceOverTimeTo, false, false).OvertimeTypeCode;
            }

            // The split is computed from the raw or flexible-adjusted attendance window, before
            // overTimeFrom changes below.
            if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                CalcOverTimeMorningAndEvening(overTimeRequestDto, ref attendanceOverMinutesEvening, ref attendanceOverMinutesMorning,
                    out overMinutesEvening, out overMinutesMorning, overTimeTo, overTimeFrom);

            string shiftName, shiftFromTime, shiftToTime;
            GetShiftDetails(ShiftCode, out shiftName, out shiftFromTime, out shiftToTime, employeeOverTimeAttandace);

            // For a non-flexible shift the reported start becomes the shift end. A flexible shift
            // keeps the start computed above.
            if (!employeeOverTimeAttandace.ShifFlexible)
                overTimeFrom = shiftToTime;

            overTimeFinalPrepare.OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                this._unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault()).Arabic_Name
                : this._unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault()).Name;

            string msgOverTimeDependOn = null, dependOnTimeFrom = string.Empty, dependOnTimeTo = string.Empty;

            // Depend-on rules get the shift end as their shift boundary and may replace the
            // window, overMinutes and the dependence times.
            if (overTimeRequestDto.DependOn != Convert.ToInt32(OverTimeDependOnCodes.OverTimeNotDependence))
                CheckOverTimeDependOn(overTimeRequestDto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom,
                    ref dependOnTimeTo, shiftToTime);

            // Before-shift-only runs after the depend-on rules and overrides their window: the
            // window becomes time in to shift start. Example: 06:00 to 08:00 gives 120 minutes.
            if (calcOvertimeBeforeShiftOnly)
            {
                overTimeFrom = employeeOverTimeAttandace.AcTimeIn;
                var acTimeInarr = overTimeFrom.Split(':');
                TimeSpan actualTimeIn = new TimeSpan(Convert.ToInt32(acTimeInarr[0]), Convert.ToInt32(acTimeInarr[1]), 0);

                overTimeTo = employeeOverTimeAttandace.ShiftTimeFrom;
                var _overTimeTo = overTimeTo.Split(':');
                TimeSpan _overTimeToattendance = new TimeSpan(Convert.ToInt32(_overTimeTo[0]), Convert.ToInt32(_overTimeTo[1]), 0);

                overMinutes = (_overTimeToattendance - actualTimeIn).TotalMinutes;
            }

            overTimeFinalPrepare.OverMinutes = overMinutes;
            overTimeFinalPrepare.MsgOverTimeDependOn = msgOverTimeDependOn;
            overTimeFinalPrepare.DependOnTimeFrom = dependOnTimeFrom;
            overTimeFinalPrepare.DependOnTimeTo = dependOnTimeTo;
            overTimeFinalPrepare.ShiftName = shiftName;
            overTimeFinalPrepare.ShiftFromTime = shiftFromTime;
            overTimeFinalPrepare.ShiftToTime = shiftToTime;

            var dontExceedMaxOverTime = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalDontExceedMaxOverTime));
            var maxOverTimesCountHour = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount));

            // The cap trims the attendance split only when both the cap option and attendance-only
            // mode are on. The requested split values stay as computed.
            if (dontExceedMaxOverTime && expandFromTimeAttandance)
                RecalcaOverTimeMinuteEveningAndMoriningDependOnMaxOverTime(maxOverTimesCountHour, overTimeFrom, overTimeRequestDto, ref attendanceOverMinutesEvening, ref attendanceOverMinutesMorning);

            overTimeFinalPrepare.OverMinutesEvening = overMinutesEvening;
            overTimeFinalPrepare.OverMinutesMorning = overMinutesMorning;
            overTimeFinalPrepare.AttandanceOverMinutesEvening = attendanceOverMinutesEvening;
            overTimeFinalPrepare.AttandanceOverMinutesMorning = attendanceOverMinutesMorning;

            double? actualMinutes, actualMinutesEvening, actualMinutesMorning;

            // When a signature is already done, its stored total and split minutes are shown
            // instead of computed ones.
            if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault()))
            {
                var overtimeFinalSignatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault());
                var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(overtimeFinalSignatureId);
                actualMinutes = signature.ActualMinutes;
                actualMinutesEvening = signature.ActualMinutesEvening;
                actualMinutesMorning = signature.ActualMinutesMorning;
            }
            else
            {
                // Attendance-only mode takes attendance minutes outright; otherwise each value is
                // the smaller of the attendance and requested figures. Example: overMinutes 150
                // and MinutesCount 120 give 120, or 150 in attendance-only mode.
                actualMinutes = expandFromTimeAttandance || overMinutes < overTimeRequestDto.MinutesCount ? overMinutes : overTimeRequestDto.MinutesCount;
                actualMinutesEvening = expandFromTimeAttandance || attendanceOverMinutesEvening < overMinutesEvening ? attendanceOverMinutesEvening : overMinutesEvening;
                actualMinutesMorning = expandFromTimeAttandance || attendanceOverMinutesMorning < overMinutesMorning ? attendanceOverMinutesMorning : overMinutesMorning;
            }

            // The single-type factor is the type's Factor, replaced by BalanceFactor for the
            // Balance effect when that value is above 0; a null BalanceFactor compares as false.
            // The morning and evening factors stay 0 unless the type is EveningAndMorning.
            var overTimeType = this._unitOfWork.OverTimeTypeRepo.GetById(overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault());
            var factor = overTimeType.Factor;

            if (overTimeRequestDto.OvertimeEffectCode == Convert.ToInt32(OverTimeEffectCodeEnum.Balance) && overTimeType.BalanceFactor > 0)
                factor = overTimeType.BalanceFactor.GetValueOrDefault();

            overTimeFinalPrepare.Factor = factor;
            overTimeFinalPrepare.FactorMorning = 0;
            overTimeFinalPrepare.FactorEvening = 0;

            // For EveningAndMorning, the morning and evening factors come from the Morning and
            // Evening overtime types, with the same Balance rule applied to each.
            if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
            {
                var morningOverTimeType = this._unitOfWork.OverTimeTypeRepo.GetById((int)OverTimeTypeCodeEnum.MorningOverTime);
                var eveningOverTimeType = this._unitOfWork.OverTimeTypeRepo.GetById((int)OverTimeTypeCodeEnum.EveningOverTime);
                overTimeFinalPrepare.FactorMorning = morningOverTimeType.Factor;
                overTimeFinalPrepare.FactorEvening = eveningOverTimeType.Factor;

                if (overTimeRequestDto.OvertimeEffectCode == Convert.ToInt32(OverTimeEffectCodeEnum.Balance) && morningOverTimeType.BalanceFactor > 0)
                    overTimeFinalPrepare.FactorMorning = morningOverTimeType.BalanceFactor.GetValueOrDefault();

                if (overTimeRequestDto.OvertimeEffectCode == Convert.ToInt32(OverTimeEffectCodeEnum.Balance) && eveningOverTimeType.BalanceFactor > 0)
                    overTimeFinalPrepare.FactorEvening = eveningOverTimeType.BalanceFactor.GetValueOrDefault();
            }

            // BalanceDueDay defaults to 1. With WFPlacementOvertimeFinalHoursToShifthours on and
            // the Balance effect, it becomes actual minutes × factor / 60 / shift hours, rounded
            // to 2 places. Example: 240 minutes, factor 1.5 and 8 shift hours give 6 hours, so
            // 0.75.
            overTimeFinalPrepare.BalanceDueDay = 1;

            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFPlacementOvertimeFinalHoursToShifthours))
                && overTimeRequestDto.OvertimeEffectCode == Convert.ToInt32(OverTimeEffectCodeEnum.Balance))
            {
                var overTimeShiftHours = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOverTimeNumberShiftHours));

                if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                {
                    // For EveningAndMorning, each part is rounded to 2 places before the two are
                    // added and rounded again.
                    var balanceMorning = Math.Round(actualMinutesMorning.GetValueOrDefault() * overTimeFinalPrepare.FactorMorning / 60 / overTimeShiftHours, 2);
                    var balanceEvening = Math.Round(actualMinutesEvening.GetValueOrDefault() * overTimeFinalPrepare.FactorEvening / 60 / overTimeShiftHours, 2);
                    overTimeFinalPrepare.BalanceDueDay = Math.Round(balanceMorning + balanceEvening, 2);
                }
                else
                    overTimeFinalPrepare.BalanceDueDay = Math.Round(actualMinutes.GetValueOrDefault() * factor / 60 / overTimeShiftHours, 2);
            }

            // These window strings come back with the signature on save. In attendance-only mode,
            // UpdateRequestCostCenterBeforSaveSignature splits them as "HH:mm" to rebuild the
            // request times.
            overTimeFinalPrepare.OverTimeRequestFinalSignature = new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestId = id,
                ActualMinutes = actualMinutes,
                ActualMinutesMorning = actualMinutesMorning,
                ActualMinutesEvening = actualMinutesEvening,
                OvertimeTypeCode = overTimeRequestDto.OvertimeTypeCode.GetValueOrDefault(),
                OverTimeFromAttandance = overTimeFrom,
                OverTimeToAttandance = overTimeTo
            };
            return overTimeFinalPrepare;
        }


        /// <summary>
        /// Batch version of the preparation for a search. For each request row from the repository,
        /// it recalculates the attendance window, shift, type, split and actual minutes, and writes
        /// them onto the view row. Rows for flexible shifts with fewer worked hours than the shift
        /// needs are skipped, and their repository values are returned unchanged.
        /// </summary>
        public List<OverTimeRequestCalculateEmpOvertimeView> CalculateEmployeesOvertimeFinal(RequestSearchDto searchDto)
        {
            var searchModel = this._mapper.Map<RequestSearchModel>(searchDto);
            var overTimes = _unitOfWork.OverTimeRequestFinalSignatureRepo.CalculateEmployeesOvertimeFinal(searchModel, ApplicationContext.AppConfiguration.CurrentLanguage);

            var overTimesDto = this._mapper.Map<List<OverTimeRequestCalculateEmpOvertimeView>>(overTimes);
            // The settings are read once before the loop, so every row is processed with the same
            // values.
            object OverTimeStartPeriodTransaction = _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFStartPeriodTransaction);
            var expandFromTimeAttandance = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly));
            var dontExceedMaxOverTime = Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFOvertimeFinalDontExceedMaxOverTime));
            var maxOverTimesCountHour = Convert.ToDouble(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(DAL.Workflow.ConfigParametersKeys.WFMaxOverTimeHoursCount));

            foreach (var item in overTimesDto)
            {
                try
                {

                    double attendanceOverMinutesEvening = 0, attendanceOverMinutesMorning = 0, actualOverMinutesEvening, actualOverMinutesMorning;

                    string msgOverTimeDependOn = null, overTimeFrom, overTimeTo, shiftName, shiftFromTime, shiftToTime, dependOnTimeFrom = string.Empty,
                        dependOnTimeTo = string.Empty;

                    EmployeeOverTimeAttandace employeeOverTimeAttandace = _unitOfWork.EmployeeRepo.GetEmployeeOverTimeMinutes(item.EmployeeId,
                        item.RequestDate, Convert.ToInt32(OverTimeStartPeriodTransaction));
                    overTimeTo = employeeOverTimeAttandace.overTimeTo;
                    overTimeFrom = employeeOverTimeAttandace.overTimeFrom;
                    var ShiftCode = employeeOverTimeAttandace.ShiftCode;
                    double overMinutes = employeeOverTimeAttandace.overMinutes;

                    //ShiftFlexible شفت مرن
                    if (employeeOverTimeAttandace.ShifFlexible)
                    {
                        // A flexible shift with too few worked hours skips the row instead of
                        // throwing. Otherwise the start is moved back from the attendance end by
                        // the extra hours and trimmed to hours and minutes.
                        var workHours = employeeOverTimeAttandace.WorkMinutes / 60d;

                        //لا تحسب له اضافي لانه عدد دقائق عمله اقل من عدد ساعات الشفت
                        if (employeeOverTimeAttandace.ShiftWorkingHours > workHours)
                            continue;

                        var _overTimeTo = overTimeTo.Split(':');
                        TimeSpan _overTimeToattendance = new TimeSpan(Convert.ToInt32(_overTimeTo[0]), Convert.ToInt32(_overTimeTo[1]), 0);

                        //حسبت الاضافي اقل 
                        var calcOverDiffHour = workHours - employeeOverTimeAttandace.ShiftWorkingHours;

                        var newOverTimeFrom = _overTimeToattendance.Add(TimeSpan.FromHours(-calcOverDiffHour));
                        overTimeFrom = newOverTimeFrom.ToString();

                        var _overTimeFrom = overTimeFrom.Split(':');
                        newOverTimeFrom = new TimeSpan(Convert.ToInt32(_overTimeFrom[0]), Convert.ToInt32(_overTimeFrom[1]), 0);
                        overTimeFrom = newOverTimeFrom.ToString();
                    }

                    if (expandFromTimeAttandance && !string.IsNullOrEmpty(overTimeFrom) && !string.IsNullOrEmpty(overTimeTo))
                    {
                        string[] attendanceOverTimeFrom, attendanceOverTimeTo;

                        attendanceOverTimeFrom = overTimeFrom.Split(':');
                        TimeSpan _attandanceOverTimeFrom = new TimeSpan(Convert.ToInt32(attendanceOverTimeFrom[0]), Convert.ToInt32(attendanceOverTimeFrom[1]), 0);

                        attendanceOverTimeTo = overTimeTo.Split(':');
                        TimeSpan _attandanceOverTimeTo = new TimeSpan(Convert.ToInt32(attendanceOverTimeTo[0]), Convert.ToInt32(attendanceOverTimeTo[1]), 0);

                        // In attendance-only mode, the row's type is replaced by the type derived
                        // from its attendance window.
                        item.OvertimeTypeCode = GetOverTimeFactor(item.EmployeeId, item.RequestDate, _attandanceOverTimeFrom, _attandanceOverTimeTo, false, false).OvertimeTypeCode.GetValueOrDefault();
                    }

                    GetShiftDetails(ShiftCode, out shiftName, out shiftFromTime, out shiftToTime, employeeOverTimeAttandace);

                    // The start becomes the shift end for every shift kind here, including
                    // flexible shifts, before the split and the depend-on rules run.
                    overTimeFrom = shiftToTime;
                    var overTimeRequest = _unitOfWork.OverTimeRequestRepo.GetById(item.OverTimeRequestId.GetValueOrDefault());
                    var overTimeRequestDto = this._mapper.Map<OverTimeRequestDto>(overTimeRequest);
                    // The DTO takes the row's type, which may have been re-derived, so the split
                    // and the depend-on rule work with that type.
                    overTimeRequestDto.OvertimeTypeCode = item.OvertimeTypeCode;

                    if (item.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                    {
                        CalcOverTimeMorningAndEvening(overTimeRequestDto, ref attendanceOverMinutesEvening, ref attendanceOverMinutesMorning,
                   out actualOverMinutesEvening, out actualOverMinutesMorning, overTimeTo, overTimeFrom);

                        if (dontExceedMaxOverTime)
                        {
                            if (expandFromTimeAttandance)
                            {
                                RecalcaOverTimeMinuteEveningAndMoriningDependOnMaxOverTime(maxOverTimesCountHour, overTimeFrom, overTimeRequestDto, ref attendanceOverMinutesEvening, ref attendanceOverMinutesMorning);
                            }
                        }

                        double? actualMinutesEvening = expandFromTimeAttandance || attendanceOverMinutesEvening < actualOverMinutesEvening ? attendanceOverMinutesEvening : actualOverMinutesEvening;
                        double? actualMinutesMorning = expandFromTimeAttandance || attendanceOverMinutesMorning < actualOverMinutesMorning ? attendanceOverMinutesMorning : actualOverMinutesMorning;

                        item.ActualMinutesMorning = actualMinutesMorning;
                        item.ActualMinutesEvening = actualMinutesEvening;
                    }

                    if (item.DependOn != Convert.ToInt32(OverTimeDependOnCodes.OverTimeNotDependence))
                        CheckOverTimeDependOn(overTimeRequestDto, ref overTimeTo, ref overTimeFrom, ref overMinutes, ref msgOverTimeDependOn, ref dependOnTimeFrom,
                        ref dependOnTimeTo, shiftToTime);

                    // The total follows the attendance-only or smaller-of rule. A done signature
                    // then overrides the total and the split with its stored values.
                    item.ActualMinutes = expandFromTimeAttandance || overMinutes < item.MinutesCount ? overMinutes : item.MinutesCount;
                    if (_unitOfWork.OverTimeRequestFinalSignatureRepo.CheckHaveAnySignatureDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault()))
                    {
                        var overtimeFinalSignatureId = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetSignatureCodeDone(overTimeRequestDto.OverTimeRequestId.GetValueOrDefault());
                        var signature = _unitOfWork.OverTimeRequestFinalSignatureRepo.GetFinalSignatureById(overtimeFinalSignatureId);
                        item.ActualMinutes = signature.ActualMinutes;
                        item.ActualMinutesEvening = signature.ActualMinutesEvening;
                        item.ActualMinutesMorning = signature.ActualMinutesMorning;
                    }
                    item.OverMinutes = overMinutes;
                    item.OverTimeFromAttandance = overTimeFrom;
                    item.OverTimeToAttandance = overTimeTo;
                    item.ShiftName = shiftName;
                    item.ShiftFromTime = shiftFromTime;
                    item.ShiftToTime = shiftToTime;
                    var overTimeTypeEntity = this._unitOfWork.OverTimeTypeRepo.GetById(item.OvertimeTypeCode);
                    item.OvertimeTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.Arabic ?
                        overTimeTypeEntity.Arabic_Name : overTimeTypeEntity.Name;
                    // Single-period types put all overMinutes on one side: Morning goes to
                    // morning, and Evening or Holyday goes to evening. These lines run after the
                    // done-signature override, so for these types the stored split is replaced by
                    // overMinutes.
                    if (item.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.MorningOverTime)
                    {
                        item.ActualMinutesMorning = overMinutes;
                        item.ActualMinutesEvening = 0;
                    }
                    if (item.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningOverTime || item.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.HolydayOverTime)
                    {
                        item.ActualMinutesEvening = overMinutes;
                        item.ActualMinutesMorning = 0;
                    }
                }
                catch (Exception)
                {
                }
            }
            return overTimesDto;
        }
        /// <summary>
        /// Trims the attendance minutes so that morning plus evening does not exceed
        /// maxOverTimesCountHour hours. The Morning type trims morning, and Evening or Holyday trim
        /// evening. For EveningAndMorning, the type at overTimeFrom decides the order. Example: a
        /// cap of 4 h is 240; morning 100 and evening 200 give 60 extra minutes, leaving evening
        /// 140 for a morning start, or morning 40 otherwise.
        /// </summary>
        private void RecalcaOverTimeMinuteEveningAndMoriningDependOnMaxOverTime(double maxOverTimesCountHour, string overTimeFrom, OverTimeRequestDto overTimeRequestDto, ref double attendanceOverMinutesEvening, ref double attendanceOverMinutesMorning)
        {
            var totalMinutes = attendanceOverMinutesEvening + attendanceOverMinutesMorning;
            if (totalMinutes > (maxOverTimesCountHour * 60))
            {
                var extraMinutes = totalMinutes - (maxOverTimesCountHour * 60);
                if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.MorningOverTime)
                    attendanceOverMinutesMorning -= extraMinutes;

                if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningOverTime || overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.HolydayOverTime)
                    attendanceOverMinutesEvening -= extraMinutes;

                if (overTimeRequestDto.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.EveningAndMorning)
                {
                    // overTimeFrom is parsed with TimeSpan.Parse to find the overtime type that
                    // covers that start time.
                    var overTimeByTypeFrom = _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeByTimeFrom(TimeSpan.Parse(overTimeFrom));

                    if (overTimeByTypeFrom.OvertimeTypeCode == (int)OverTimeTypeCodeEnum.MorningOverTime)
                    {
                        // For a morning start, evening minutes are reduced first. Example: 60
                        // extra against evening 20 sets evening to 0 and takes the other 40 from
                        // morning.
                        if (attendanceOverMinutesEvening >= extraMinutes)
                        {
                            attendanceOverMinutesEvening -= extraMinutes;
                        }
                        else
                        {
                            var remainingExtraMinutes = extraMinutes - attendanceOverMinutesEvening;
                            attendanceOverMinutesMorning -= remainingExtraMinutes;
                            attendanceOverMinutesEvening = 0;
                        }
                    }
                    else
                    {

                        // For any other start, morning minutes are reduced first, and whatever
                        // does not fit is taken from evening, with morning set to 0.
                        if (attendanceOverMinutesMorning >= extraMinutes)
                        {
                            attendanceOverMinutesMorning -= extraMinutes;
                        }
                        else
                        {
                            var remainingExtraMinutes = extraMinutes - attendanceOverMinutesMorning;
                            attendanceOverMinutesEvening -= remainingExtraMinutes;
                            attendanceOverMinutesMorning = 0;
                        }
                    }
                }
            }
        }
    }
}
