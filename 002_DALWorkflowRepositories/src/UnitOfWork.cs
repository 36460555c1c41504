using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
            EmployeeRepo = new EmployeeRepo(context);
            ConfigParametersRepo = new ConfigParametersRepo(context);
            MobileAppVersionRepo = new MobileAppVersionRepo(context);
            WfCommenRepo = new WfCommenRepo(context);
            AirTicketRequestRepo = new AirTicketRequestRepo(context);
            BasisConfigurationRepo = new BasisConfigurationRepo(context);
            BonusTypeRepo = new BonusTypeRepo(context);
            BonusesRequestRepo = new BonusesRequestRepo(context);
            BudgetRepo = new BudgetRepo(context);
            ChangeEmployeeDataRequestRepo = new ChangeEmployeeDataRequestRepo(context);
            CompensationAllowanceTypeRepo = new CompensationAllowanceTypeRepo(context);
            CostCenterRepo = new CostCenterRepo(context);
            FinancialPaymentRequestRepo = new FinancialPaymentRequestRepo(context);
            FinancialPaymentTypeRepo = new FinancialPaymentTypeRepo(context);
            FingerPrintTypeRepo = new FingerPrintTypeRepo(context);
            GeneralRequestTypeRepo = new GeneralRequestTypeRepo(context);
            IntroductionletterRequestRepo = new IntroductionletterRequestRepo(context);
            LoanTypeRepo = new LoanTypeRepo(context);
            MasterRequestRepo = new MasterRequestRepo(context);
            MedicalInsuranceRequestRepo = new MedicalInsuranceRequestRepo(context);
            MissionPlaceRepo = new MissionPlaceRepo(context);
            OverTimeTypeRepo = new OverTimeTypeRepo(context);
            PenaltyTypeRepo = new PenaltyTypeRepo(context);
            PromotionRequestRepo = new PromotionRequestRepo(context);
            ResidenceTypeRepo = new ResidenceTypeRepo(context);
            ResignationReasonRepo = new ResignationReasonRepo(context);
            SecurityUserRepo = new SecurityUserRepo(context);
            SocialCareTypeRepo = new SocialCareTypeRepo(context);
            TimePermissionsTypeRepo = new TimePermissionsTypeRepo(context);
            TypeResidencyFeeRepo = new TypeResidencyFeeRepo(context);
            // signature repositories
            PermissionRequestSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.PermissionRequestSignature>(context);
            CombinedVacationsRequestSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.VacationRequestSignature>(context);
            LoanRequestSignatureRepo = new SignatureRepo<Entities.FinancialRequests.LoanRequestSignature>(context);
            OverTimeRequestSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestSignature>(context);
            OverTimeRequestFinalSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestFinalSignature>(context);
            PenaltyRequestSignaturesRepo = new SignatureRepo<Entities.AdministrativeRequests.PenaltyRequestSignature>(context);
            PromotionRequestSignaturRepo = new SignatureRepo<Entities.AdministrativeRequests.PromotionRequestSignature>(context);
            ResignationRequestSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.ResignationRequestSignature>(context);
            AirTicketRequestSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.AirTicketRequestSignature>(context);
            FingerPrintRequestSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.FingerPrintRequestSignature>(context);
            DisclaimerRequestSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.DisclaimerRequestSignature>(context);
            NewEmployeesRequestSignatureRepo = new SignatureRepo<Entities.RecruitRequests.NewEmployeesRequestSignature>(context);
            CompensationDayOfRequestSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestSignature>(context);
            CompensationDayOfRequestFinalSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestFinalSignature>(context);
        }

        public LogData LogData { get; set; }
        public IEmployeeRepo<Employee> EmployeeRepo { get; }
        public ConfigParametersRepo ConfigParametersRepo { get; }
        public MobileAppVersionRepo MobileAppVersionRepo { get; }
        public WfCommenRepo WfCommenRepo { get; }
        public AirTicketRequestRepo AirTicketRequestRepo { get; }
        public BasisConfigurationRepo BasisConfigurationRepo { get; }
        public BonusTypeRepo BonusTypeRepo { get; }
        public BonusesRequestRepo BonusesRequestRepo { get; }
        public BudgetRepo BudgetRepo { get; }
        public ChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo { get; }
        public CompensationAllowanceTypeRepo CompensationAllowanceTypeRepo { get; }
        public CostCenterRepo CostCenterRepo { get; }
        public FinancialPaymentRequestRepo FinancialPaymentRequestRepo { get; }
        public FinancialPaymentTypeRepo FinancialPaymentTypeRepo { get; }
        public FingerPrintTypeRepo FingerPrintTypeRepo { get; }
        public GeneralRequestTypeRepo GeneralRequestTypeRepo { get; }
        public IntroductionletterRequestRepo IntroductionletterRequestRepo { get; }
        public LoanTypeRepo LoanTypeRepo { get; }
        public MasterRequestRepo MasterRequestRepo { get; }
        public MedicalInsuranceRequestRepo MedicalInsuranceRequestRepo { get; }
        public MissionPlaceRepo MissionPlaceRepo { get; }
        public OverTimeTypeRepo OverTimeTypeRepo { get; }
        public PenaltyTypeRepo PenaltyTypeRepo { get; }
        public PromotionRequestRepo PromotionRequestRepo { get; }
        public ResidenceTypeRepo ResidenceTypeRepo { get; }
        public ResignationReasonRepo ResignationReasonRepo { get; }
        public SecurityUserRepo SecurityUserRepo { get; }
        public SocialCareTypeRepo SocialCareTypeRepo { get; }
        public TimePermissionsTypeRepo TimePermissionsTypeRepo { get; }
        public TypeResidencyFeeRepo TypeResidencyFeeRepo { get; }
        // signature repositories
        public SignatureRepo<Entities.AttendanceRequests.PermissionRequestSignature> PermissionRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.VacationRequestSignature> CombinedVacationsRequestSignatureRepo { get; }
        public SignatureRepo<Entities.FinancialRequests.LoanRequestSignature> LoanRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestSignature> OverTimeRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestFinalSignature> OverTimeRequestFinalSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.PenaltyRequestSignature> PenaltyRequestSignaturesRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.PromotionRequestSignature> PromotionRequestSignaturRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.ResignationRequestSignature> ResignationRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.AirTicketRequestSignature> AirTicketRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.FingerPrintRequestSignature> FingerPrintRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.DisclaimerRequestSignature> DisclaimerRequestSignatureRepo { get; }
        public SignatureRepo<Entities.RecruitRequests.NewEmployeesRequestSignature> NewEmployeesRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo { get; }

        public int Commit()
        {
            return _context.SaveChanges();
        }
    }
}
