/*
 * Gathers workflow data for the mobile side: an employee's stored personal data, counts of
 * requests waiting on a user, and the pending requests of one request type.
 * GetWorkFlowRequestTypes supplies the mobile request types. GetWorkFlowNotifications loops over
 * those types, gets each count from GetWorkFlowNotificationsCount, and then adds two cross-branch
 * totals. The cross-branch totals come from GetVacationCountByUser and GetPromotionCountByUser,
 * which query each other branch's database directly. GetRequestsAllCommon sends a request type
 * code to the one loader that fills the matching member of the result.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using Dapper;
using DAL.Workflow;
using DAL.Workflow.Entities;
using DAL.Workflow.Enums;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SST.Dapper;
using SST.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ApplicationContext = DAL.Workflow.ApplicationContext;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        #region Methods

        /// <summary>
        /// Reuses the list-based repository lookup by wrapping the single code in a one-element
        /// list. Returns null when no employee matches.
        /// </summary>
        public EmployeeRequestDataDto GetEmployeeOldData(int employeeCode)
        {
            var employeesInfoList = _unitOfWork.WfCommenRepo.GetEmployeeOldData(new List<int> { employeeCode });

            // Both name fields get the employee code as a prefix. For example, code 105 and name
            // "Ali" give "105 - Ali" in Name, and the Arabic name is built the same way. All other
            // fields are copied unchanged.
            var employeeDataList = employeesInfoList.Select(s => new EmployeeRequestDataDto
            {
                EmployeeCode = s.EmployeeCode,
                Name = $"{s.EmployeeCode} - {s.Name}",
                Arabic_Name = $"{s.EmployeeCode} - {s.Arabic_Name}",
                BirthDate = s.BirthDate,
                BankCode = s.BankCode,
                BankAccountNumber = s.BankAccountNumber,
                ArabicFullAddress = s.ArabicFullAddress,
                EngFullAddress = s.EngFullAddress,
                EMail = s.EMail,
                Mobile = s.Mobile,
                MaritalCode = s.MaritalCode,
                ExtensionNumber = s.ExtensionNumber
            });

            // The projection is lazy, so only the first record is ever turned into a DTO.
            return employeeDataList.FirstOrDefault();
        }

        /// <summary>
        /// Returns the number of requests of one type that wait on the user given by actionBy.
        /// Request types marked as master are counted through the shared master-request repository.
        /// All other types go to their own signature repository.
        /// </summary>
        public int GetWorkFlowNotificationsCount(int requestType, int actionBy)
        {
            // The types come from GetWorkFlowRequestTypes, which turns a null IsMasterRequest into
            // false. That is why .Value below reads a type from that list without a null check.
            // The request types are read again on every call.
            bool? isMasterRequest = GetWorkFlowRequestTypes().FirstOrDefault(p => p.RequestTypeId == requestType).IsMasterRequest;

            if (isMasterRequest.Value)
            {
                // The master repository is shared across types, so the request type is passed
                // along to narrow the count.
                return _unitOfWork.MasterRequestRepo.GetCountByUser(actionBy, requestType);
            }

            // Final-signature variants such as FinalOverTime and FinalCompensationDayOf have their
            // own repositories, separate from the first-stage ones. That keeps their counts apart.
            switch (requestType)
            {
                case (int)RequestTypeCode.AirTicket:
                    return _unitOfWork.AirTicketRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Disclaimer:
                    return _unitOfWork.DisclaimerRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.OverTime:
                    return _unitOfWork.OverTimeRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.FinalOverTime:
                    return _unitOfWork.OverTimeRequestFinalSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Penalty:
                    return _unitOfWork.PenaltyRequestSignaturesRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Resignation:
                    return _unitOfWork.ResignationRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.CombinedVacations:
                    return _unitOfWork.CombinedVacationsRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.CompensationDayOf:
                    return _unitOfWork.CompensationDayOfRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.FinalCompensationDayOf:
                    return _unitOfWork.CompensationDayOfRequestFinalSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.FingerPrint:
                    return _unitOfWork.FingerPrintRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Permissions:
                    return _unitOfWork.PermissionRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Loan:
                    return _unitOfWork.LoanRequestSignatureRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.Promotion:
                    return _unitOfWork.PromotionRequestSignaturRepo.GetCountByUser(actionBy);
                case (int)RequestTypeCode.NewEmployees:
                    return _unitOfWork.NewEmployeesRequestSignatureRepo.GetCountByUser(actionBy);
                // A non-master type with no case here counts as zero, so GetWorkFlowNotifications
                // leaves it out of the list.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds the notification list for one user. Each mobile request type is added with its
        /// pending count. Then the other-branch vacation and promotion totals are added as extra
        /// entries. Types with a zero count are left out.
        /// </summary>
        public WorkFlowNotificationDto GetWorkFlowNotifications(int actionBy)
        {
            WorkFlowNotificationDto result = new WorkFlowNotificationDto();

            var requestTypes = GetWorkFlowRequestTypes();

            // A null RequestTypeId becomes 0 for both the count lookup and the stored id.
            requestTypes.ForEach(r =>
            {
                int requestTypeCount = GetWorkFlowNotificationsCount(r.RequestTypeId.GetValueOrDefault(), actionBy);

                // Only positive counts are kept. For example, counts of 4, 0 and 7 give two
                // entries.
                if (requestTypeCount > 0)
                {
                    // The name follows the current language: English gives RequestTypeNameEn, and
                    // every other language gives RequestTypeName.
                    result.WorkFlowRequestTypesList.Add(new WorkFlowRequestTypeNotificationDto()
                    {
                        RequestTypeId = r.RequestTypeId.GetValueOrDefault(),
                        RequestTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.en ? r.RequestTypeNameEn : r.RequestTypeName,
                        RequestTypeCount = requestTypeCount
                    });
                }
            });

            // The other-branch totals use the session's client code, branch and ERP connection
            // string from ApplicationContext.ConnectionManager.
            int vacationRequestTypeCount = GetVacationCountByUser(actionBy, ApplicationContext.ConnectionManager.ClientCode.ToString(), ApplicationContext.ConnectionManager.BranchId, ApplicationContext.ConnectionManager.ErpClientConnectionString);

            // This entry reuses the CombinedVacations id with a fixed label. If the loop above
            // already added that id, the list holds two entries with the same RequestTypeId but
            // different counts. Here the label test is for Arabic, so any other language gets the
            // English text.
            if (vacationRequestTypeCount > 0)
            {
                result.WorkFlowRequestTypesList.Add(new WorkFlowRequestTypeNotificationDto()
                {
                    RequestTypeId = (int)RequestTypeCode.CombinedVacations,
                    RequestTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.ar ? "طلب اجازة الفروع " : "Branches Vacation Request",
                    RequestTypeCount = vacationRequestTypeCount
                });
            }

            // Same as the vacation total, but it counts promotion signatures and the added entry
            // carries the Promotion id.
            int promotionRequestTypeCount = GetPromotionCountByUser(actionBy, ApplicationContext.ConnectionManager.ClientCode.ToString(), ApplicationContext.ConnectionManager.BranchId, ApplicationContext.ConnectionManager.ErpClientConnectionString);

            if (promotionRequestTypeCount > 0)
            {
                result.WorkFlowRequestTypesList.Add(new WorkFlowRequestTypeNotificationDto()
                {
                    RequestTypeId = (int)RequestTypeCode.Promotion,
                    RequestTypeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.ar ? "طلب ترقية الفروع " : "Branches Promotion Request",
                    RequestTypeCount = promotionRequestTypeCount
                });
            }

            // OrderByDescending is a stable sort, so entries with equal counts keep the order they
            // were added in. The result replaces the list on the DTO.
            result.WorkFlowRequestTypesList = result.WorkFlowRequestTypesList.OrderByDescending(p => p.RequestTypeCount).ToList();

            return result;
        }

        /// <summary>
        /// Sums the vacation requests waiting on this user across all other visible branches of the
        /// same client. Nothing is counted for the current branch, so the total starts at zero and
        /// only other branches add to it.
        /// </summary>
        public int GetVacationCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString)
        {
            #region Current Branch 
            int userCount = 0;

            SecurityUser currentUser = _unitOfWork.SecurityUserRepo.GetById(userId);
            #endregion
            #region Other Branches
            // Only a general user whose ClientUserCode is set is looked up in other branches. Any
            // other user returns 0.
            if (currentUser.IsGeneral)
            {
                if (currentUser.ClientUserCode != null)
                {
                    // The query is built once and reused for every branch. It counts the user's
                    // signature rows whose Turn, department approval and HR approval all equal the
                    // parameter values set below.
                    StringBuilder queryText = new StringBuilder();
                    queryText.AppendLine("  SELECT COUNT(*)  FROM WF_VacationRequestSignature vrs ");
                    queryText.AppendLine("  INNER JOIN WF_VacationRequest vr ON vrs.VacationRequestId = vr.VacationRequestId ");
                    queryText.AppendLine("  WHERE vrs.Turn =  @Turn AND vrs.UserId = @UserId ");
                    queryText.AppendLine("  AND vr.DepartmentApproval = @DeptApprovalStatus  AND vr.HRApproval = @HRApprovalStatus ");

                    // The branch list is read from the application database. It holds visible
                    // branches of this client, minus the current branch.
                    var branchesList = DapperDataLayer.Query<BranchModel>(appConnectionString, "SELECT * FROM Branches WHERE IsVisible=1 and [BranchId]!=@CurrentBranchId and [ClientCode]=@ClientCode", new Dictionary<string, object> { { "@CurrentBranchId", currentBranchId }, { "@ClientCode", clientCode } });
                    foreach (BranchModel itemBranch in branchesList)
                    {
                        // A failure for one branch, such as a connection or query error, is caught
                        // and ignored. The total stays as it was, and the loop moves on to the
                        // next branch.
                        try
                        {
                            string connectionStringByBranch = ApplicationContext.ConnectionManager.GetConnectionStringByBranch(itemBranch.BranchId);

                            // Each branch has its own SecurityUser numbering, so the user is
                            // matched through ClientUserCode. FirstOrDefault on an empty int
                            // result gives 0, which means the user does not exist in that branch.
                            int securityUserCode = DapperDataLayer.Query<int>(connectionStringByBranch, "Select SecurityUserCode from SecurityUser where ClientUserCode=@ClientUserCode ", new Dictionary<string, object> { { "@ClientUserCode", currentUser.ClientUserCode } }).FirstOrDefault();
                            if (securityUserCode != 0)
                            {
                                // All four parameters are fixed at 0, and only the branch-local
                                // user id changes from branch to branch.
                                var prm = new
                                {
                                    Turn = 0,
                                    UserId = securityUserCode,
                                    DeptApprovalStatus = 0,
                                    HRApprovalStatus = 0
                                };

                                // Each branch gets its own short-lived connection, which is
                                // disposed after the single count.
                                using (var cn = new SqlConnection(connectionStringByBranch))
                                {
                                    // Example: three other branches where the user exists in two,
                                    // with counts 2 and 3, give a total of 5.
                                    userCount += cn.QuerySingle<int>(queryText.ToString(), prm);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
            }
            #endregion
            return userCount;
        }

        /// <summary>
        /// Works the same way as GetVacationCountByUser, but over promotion requests and their
        /// signatures.
        /// </summary>
        public int GetPromotionCountByUser(int userId, string clientCode, int currentBranchId, string appConnectionString)
        {
            #region Current Branch 
            int userCount = 0;

            SecurityUser currentUser = _unitOfWork.SecurityUserRepo.GetById(userId);
            #endregion

            #region Other Branches
            if (currentUser.IsGeneral)
            {
                if (currentUser.ClientUserCode != null)
                {
                    StringBuilder queryText = new StringBuilder();
                    queryText.AppendLine("  SELECT COUNT(*)  FROM WF_PromotionRequestSignature prs ");
                    queryText.AppendLine("  INNER JOIN WF_PromotionRequest pr ON prs.PromotionRequestCode = pr.PromotionRequestCode ");
                    // Unlike the vacation query, the signature table here matches the user on
                    // UserCode, and it joins on PromotionRequestCode.
                    queryText.AppendLine("  WHERE prs.Turn =  @Turn AND prs.UserCode = @UserId ");
                    queryText.AppendLine("  AND pr.DepartmentApproval = @DeptApprovalStatus  AND pr.HRApproval = @HRApprovalStatus ");

                    var branchesList = DapperDataLayer.Query<BranchModel>(appConnectionString, "SELECT * FROM Branches WHERE IsVisible=1 and [BranchId]!=@CurrentBranchId and [ClientCode]=@ClientCode", new Dictionary<string, object> { { "@CurrentBranchId", currentBranchId }, { "@ClientCode", clientCode } });
                    foreach (BranchModel itemBranch in branchesList)
                    {
                        try
                        {
                            string connectionStringByBranch = ApplicationContext.ConnectionManager.GetConnectionStringByBranch(itemBranch.BranchId);

                            // The branch-local user code is looked up the same way. A result of 0
                            // skips that branch.
                            int securityUserCode = DapperDataLayer.Query<int>(connectionStringByBranch, "Select SecurityUserCode from SecurityUser where ClientUserCode=@ClientUserCode ", new Dictionary<string, object> { { "@ClientUserCode", currentUser.ClientUserCode } }).FirstOrDefault();
                            if (securityUserCode != 0)
                            {
                                var prm = new
                                {
                                    Turn = 0,
                                    UserId = securityUserCode,
                                    DeptApprovalStatus = 0,
                                    HRApprovalStatus = 0
                                };

                                using (var cn = new SqlConnection(connectionStringByBranch))
                                {
                                    userCount += cn.QuerySingle<int>(queryText.ToString(), prm);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }

                }
            }
            #endregion
            // The total covers other branches only. Branches where the lookup or count failed add
            // nothing.
            return userCount;
        }

        /// <summary>
        /// Returns the request types marked for mobile use. A null IsMasterRequest becomes false,
        /// so callers can read .Value without a check.
        /// </summary>
        public List<WfRequestTypeDto> GetWorkFlowRequestTypes()
        {
            IEnumerable<WfRequestTypeDto> workFlowRequestTypes = _unitOfWork.WfCommenRepo.GetRequestTypes()
                .Where(x => x.IsMobile)
                .Select(x => new WfRequestTypeDto
                {
                    RequestTypeId = x.RequestTypeId,
                    RequestTypeName = x.RequestTypeName,
                    RequestTypeNameEn = x.RequestTypeNameEn,
                    IsMasterRequest = x.IsMasterRequest.GetValueOrDefault()
                });

            // Mapping to a List runs the lazy query once and gives the caller a list it can
            // change.
            return _mapper.Map<List<WfRequestTypeDto>>(workFlowRequestTypes);
        }

        /// <summary>
        /// Fills only the member of the result that matches requestType. Some loaders also take the
        /// client's date and time. A code with no case returns the DTO just as it was constructed.
        /// </summary>
        public RequestsAllCommonDto GetRequestsAllCommon(int actionBy, DateTime clientDateTime, int requestType)
        {
            RequestsAllCommonDto allRequestDto = new RequestsAllCommonDto();
            // Some cases use plain integer codes, and others cast RequestTypeCode or RequestType
            // members. The compiler rejects two case labels with the same value, so a new code
            // cannot collide with any label already here.
            switch (requestType)
            {
                case (int)RequestTypeCode.AirTicket:
                    allRequestDto.AirTicketRequestAllCommonDto = GetAllCommonAirTicketRequest(actionBy, clientDateTime);
                    break;
                case 49:
                    allRequestDto.BackToWorkRequestAllCommonDto = GetAllCommonBackToWorkRequest(actionBy);
                    break;
                case 42:
                    allRequestDto.ChangeEmployeeDataRequestAllCommonDto = GetAllCommonChangeEmployeeDataRequest(actionBy);
                    break;
                case (int)RequestType.GeneralsRequest:
                    allRequestDto.GeneralRequestAllCommonDto = GetAllCommonGeneralRequest(actionBy);
                    break;
                case 50:
                    allRequestDto.IntroductionLetterRequestAllCommonDto = GetAllIntroductionLetterRequestAllCommon(actionBy);
                    break;
                // Both codes fall through to the same medical insurance loader, so either one
                // fills MedicalInsuranceRequestAllCommonDto.
                case 47:
                case 45:
                    allRequestDto.MedicalInsuranceRequestAllCommonDto = GetAllCommonMedicalInsuranceRequest(actionBy);
                    break;
                case (int)RequestTypeCode.OverTime:
                    allRequestDto.OverTimeRequestAllCommonDto = GetAllCommonOverTimeRequest(actionBy);
                    break;
                case (int)RequestTypeCode.Penalty:
                    allRequestDto.PenaltyRequestAllCommonDto = GetAllCommonPenaltyRequest(actionBy);
                    break;
                case (int)RequestType.Residence:
                    allRequestDto.ResidenceRequestAllCommonDto = GetAllCommonResidenceRequest(actionBy);
                    break;
                case (int)RequestTypeCode.Resignation:
                    allRequestDto.ResignationRequestAllCommonDto = GetAllCommonResignationRequest(actionBy, clientDateTime);
                    break;
                case 16:
                    allRequestDto.VehicleRequestAllCommonDto = GetAllVehicleRequestAllCommon(actionBy);
                    break;
                case (int)RequestTypeCode.CombinedVacations:
                    allRequestDto.CombinedVacationRequestAllCommonDto = GetAllCommonCombinedVacationRequest(actionBy);
                    break;
                case (int)RequestTypeCode.CompensationDayOf:
                    allRequestDto.CompensationRequestForADayOfRestAllCommonDto = GetAllCommonCompensationRequestForADayOfRest(actionBy);
                    break;
                case (int)RequestTypeCode.FingerPrint:
                    allRequestDto.FingerPrintRequestAllCommonDto = GetAllCommonFingerPrintRequest(actionBy);
                    break;
                case (int)RequestTypeCode.Permissions:
                    allRequestDto.PermissionRequestAllCommonDto = GetAllCommonPermissionRequest(actionBy);
                    break;
                case 15:
                    allRequestDto.BonusRequestAllCommonDto = GetAllCommonBonusesRequest(actionBy);
                    break;
                case 31:
                    allRequestDto.FinancialPaymentHrRequestAllCommonDto = GetAllCommonFinancialPaymentHrRequest(actionBy);
                    break;
                case (int)RequestType.FinancialPayment:
                    allRequestDto.FinancialPaymentRequestAllCommonDto = GetAllCommonFinancialPaymentRequest(actionBy);
                    break;
                case (int)RequestTypeCode.Loan:
                    allRequestDto.LoanRequestAllCommonDto = GetAllCommonLoanRequest(actionBy);
                    break;
                case (int)RequestTypeCode.Promotion:
                    allRequestDto.PromotionRequestAllCommonDto = GetAllPromotionRequestAllCommon(actionBy);
                    break;
                case (int)RequestTypeCode.NewEmployees:
                    allRequestDto.NewEmployeesRequestAllCommonDto = GetAllNewEmployeesRequest(actionBy);
                    break;
                case 26:
                    allRequestDto.NewJobRequestAllCommonDto = GetAllCommonNewJobRequest(actionBy, clientDateTime);
                    break;
                case 25:
                    allRequestDto.TransferRequestAllCommonDto = GetAllTransferRequestAllCommon(actionBy);
                    break;
                case 65:
                    allRequestDto.SocialCareRequestAllCommonDto = GetAllCommonSocialCareRequest(actionBy);
                    break;
                case (int)RequestType.ContractRenewal:
                    allRequestDto.RenewContractRequestAllCommonDto = GetAllCommonRenewContractRequest(actionBy);
                    break;
            }
            // The returned DTO has at most one request collection filled in by this method.
            return allRequestDto;
        }
        #endregion
    }
}
