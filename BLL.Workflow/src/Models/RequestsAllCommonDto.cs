/*
 * Groups the per-request-type data bundles into one object, with one property for each request
 * type, drawn from the administrative, attendance, financial and recruit namespaces. Each property
 * holds that type's lists, such as employee lookups and its own lookups. Any property left unset
 * stays null, so a reader has to check it before use and can fill only the types it needs.
 */
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;

namespace Models.Workflow
{
    public class RequestsAllCommonDto
    {
        /// <summary>
        /// Air ticket data: employee lookups, conditions, airlines, the employee's airline code and
        /// a consumed air ticket record.
        /// </summary>
        public AirTicketRequestAllCommonDto AirTicketRequestAllCommonDto { get; set; }
        public BackToWorkRequestAllCommonDto BackToWorkRequestAllCommonDto { get; set; }
        public ChangeEmployeeDataRequestAllCommonDto ChangeEmployeeDataRequestAllCommonDto { get; set; }
        public GeneralRequestAllCommonDto GeneralRequestAllCommonDto { get; set; }
        public IntroductionLetterRequestAllCommonDto IntroductionLetterRequestAllCommonDto { get; set; }
        public MedicalInsuranceRequestAllCommonDto MedicalInsuranceRequestAllCommonDto { get; set; }
        public OverTimeRequestAllCommonDto OverTimeRequestAllCommonDto { get; set; }
        public PenaltyRequestAllCommonDto PenaltyRequestAllCommonDto { get; set; }
        public ResidenceRequestAllCommonDto ResidenceRequestAllCommonDto { get; set; }
        public ResignationRequestAllCommonDto ResignationRequestAllCommonDto { get; set; }
        public VehicleRequestAllCommonDto VehicleRequestAllCommonDto { get; set; }
        public CombinedVacationRequestAllCommonDto CombinedVacationRequestAllCommonDto { get; set; }
        public CompensationRequestForADayOfRestAllCommonDto CompensationRequestForADayOfRestAllCommonDto { get; set; }
        public FingerPrintRequestAllCommonDto FingerPrintRequestAllCommonDto { get; set; }
        public PermissionRequestAllCommonDto PermissionRequestAllCommonDto { get; set; }
        /// <summary>
        /// The bonus bundle pairs employee lookups with bonus types.
        /// </summary>
        public BonusRequestAllCommonDto BonusRequestAllCommonDto { get; set; }
        /// <summary>
        /// The two financial payment bundles hold the same three lists, employee lookups, payment
        /// types and cost centers, but remain separate properties.
        /// </summary>
        public FinancialPaymentHrRequestAllCommonDto FinancialPaymentHrRequestAllCommonDto { get; set; }
        public FinancialPaymentRequestAllCommonDto FinancialPaymentRequestAllCommonDto { get; set; }
        /// <summary>
        /// The loan data also carries a month list and the ClosingYear.
        /// </summary>
        public LoanRequestAllCommonDto LoanRequestAllCommonDto { get; set; }
        public PromotionRequestAllCommonDto PromotionRequestAllCommonDto { get; set; }
        public NewEmployeesRequestAllCommonDto NewEmployeesRequestAllCommonDto { get; set; }
        /// <summary>
        /// The new job conditions each carry an IsSelected flag.
        /// </summary>
        public NewJobRequestAllCommonDto NewJobRequestAllCommonDto { get; set; }
        public TransferRequestAllCommonDto TransferRequestAllCommonDto { get; set; }
        /// <summary>
        /// The social care types may carry a BandCode and a CalculateNumber, each of which may be
        /// null.
        /// </summary>
        public SocialCareRequestAllCommonDto SocialCareRequestAllCommonDto { get; set; }
        public RenewContractRequestAllCommonDto RenewContractRequestAllCommonDto { get; set; }
    }
}
