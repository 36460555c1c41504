/*
 * Decides whether a mobile client may keep working by comparing its reported app version with one
 * of two references. When the newest stored workflow version record enforces updates, the
 * reference is that record; otherwise it is the API version number the caller passes. The single
 * method loads the version list through the unit of work and returns a DTO. The DTO carries both
 * inputs, the stored maximum, the enforce flag, and an HTTP status with a resource message.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow;
using System.Linq;
using System.Net;

namespace BLL.Workflow.AppServices
{
    public class MobileAppVersionAppService : IMobileAppVersionAppService
    {
        #region Global obj 
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }
        #endregion

        #region Ctor
        public MobileAppVersionAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }
        #endregion

        /// <summary>
        /// Starts from an OK result and overrides status and message only on a mismatch. Example
        /// with enforcement off: app 5 and API 7 gives UpgradeRequired, and app 8 and API 7 gives
        /// HttpVersionNotSupported. App 7 and API 7 returns the OK result at once.
        /// </summary>
        public MobileAppVersionDto CheckWorkFlowMobileAppVersionNumber(int mobileAppVersionNumber, int mobileApiVersionNumber)
        {
            var lstMobileAppVersionNo = _unitOfWork.MobileAppVersionRepo.GetWorkFlowVersionNumbersList();

            // Picks the record with the highest VersionNumber. When the list is empty, a fresh
            // instance with its default values stands in, so the lines below still have an object
            // to read.
            var dbMaxVersionNumber = lstMobileAppVersionNo.Any() ? (from p in lstMobileAppVersionNo
                                                                    orderby p.VersionNumber descending
                                                                    select p).FirstOrDefault() : new WorkFlowMobileAppVersion { };
            var result = new MobileAppVersionDto { MobileAppVersionNumber = mobileAppVersionNumber, MobileApiVersionNumber = mobileApiVersionNumber, DbMaxVersionNumber = dbMaxVersionNumber.VersionNumber, IsEnforceUpdate = dbMaxVersionNumber.IsEnforceUpdate, HttpStatusCode = HttpStatusCode.OK };
            // When the newest stored version enforces updates, the app version is compared with
            // it. An app version above the stored maximum asks for support; one below it asks for
            // an update.
            if (dbMaxVersionNumber.IsEnforceUpdate)
            {
                if (mobileAppVersionNumber > dbMaxVersionNumber.VersionNumber)
                {
                    result.HttpStatusCode = HttpStatusCode.HttpVersionNotSupported;
                    result.Message = Models.Workflow.Resource.ValidationMessageRes.MsgCallTechnicalSupport;
                }
                else if (mobileAppVersionNumber < dbMaxVersionNumber.VersionNumber)
                {
                    result.HttpStatusCode = HttpStatusCode.UpgradeRequired;
                    result.Message = Models.Workflow.Resource.ValidationMessageRes.MsgMobileAppNeedUpdate;
                }
                else
                {
                    result.HttpStatusCode = HttpStatusCode.OK;
                    result.Message = string.Empty;
                }
            }
            else
            {
                // With enforcement off, the stored maximum is only copied into the result, and the
                // decision compares just the two caller-supplied numbers.
                if (mobileAppVersionNumber == mobileApiVersionNumber)
                    return result;
                if (mobileAppVersionNumber > mobileApiVersionNumber)
                {
                    result.HttpStatusCode = HttpStatusCode.HttpVersionNotSupported;
                    result.Message = Models.Workflow.Resource.ValidationMessageRes.MsgCallTechnicalSupport;
                }
                else if (mobileAppVersionNumber < mobileApiVersionNumber)
                {
                    result.HttpStatusCode = HttpStatusCode.UpgradeRequired;
                    result.Message = Models.Workflow.Resource.ValidationMessageRes.MsgMobileAppNeedUpdate;
                }
            }
            return result;
        }
    }
}
