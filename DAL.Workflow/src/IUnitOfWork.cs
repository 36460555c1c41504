/*
 * Exposes the workflow's repositories side by side with the calls that save their changes and
 * record audit rows. Employee data goes through IEmployeeRepo bound to Employee. Most request
 * types' signatures go through SignatureRepo of their signature entity, while a few have a
 * dedicated signature repository. LogData carries the audit data a service hands over.
 * CommitTransaction returns a List of AuditDataModel, the same type that LogSaveChangesData takes,
 * so a caller can save and then pass the rows on to be written.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using Logging;
using System.Collections.Generic;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        /// <summary>
        /// The only property with a setter; the repositories are get-only.
        /// </summary>
        LogData LogData { get; set; }
        /// <summary>
        /// The only repository reached through an interface type here, with T fixed to the Employee
        /// entity.
        /// </summary>
        IEmployeeRepo<Employee> EmployeeRepo { get; }
        ConfigParametersRepo ConfigParametersRepo { get; }
        MobileAppVersionRepo MobileAppVersionRepo { get; }
        WfCommenRepo WfCommenRepo { get; }
        AirTicketRequestRepo AirTicketRequestRepo { get; }
        BasisConfigurationRepo BasisConfigurationRepo { get; }
        BonusTypeRepo BonusTypeRepo { get; }
        BonusesRequestRepo BonusesRequestRepo { get; }
        BudgetRepo BudgetRepo { get; }
        ChangeEmployeeDataRequestRepo ChangeEmployeeDataRequestRepo { get; }
        CompensationAllowanceTypeRepo CompensationAllowanceTypeRepo { get; }
        CostCenterRepo CostCenterRepo { get; }
        FinancialPaymentRequestRepo FinancialPaymentRequestRepo { get; }
        FinancialPaymentTypeRepo FinancialPaymentTypeRepo { get; }
        FingerPrintTypeRepo FingerPrintTypeRepo { get; }
        GeneralRequestTypeRepo GeneralRequestTypeRepo { get; }
        IntroductionletterRequestRepo IntroductionletterRequestRepo { get; }
        LoanTypeRepo LoanTypeRepo { get; }
        MasterRequestRepo MasterRequestRepo { get; }
        MedicalInsuranceRequestRepo MedicalInsuranceRequestRepo { get; }
        MissionPlaceRepo MissionPlaceRepo { get; }
        OverTimeTypeRepo OverTimeTypeRepo { get; }
        PenaltyTypeRepo PenaltyTypeRepo { get; }
        PromotionRequestRepo PromotionRequestRepo { get; }
        ResidenceTypeRepo ResidenceTypeRepo { get; }
        ResignationReasonRepo ResignationReasonRepo { get; }
        SecurityUserRepo SecurityUserRepo { get; }
        SocialCareTypeRepo SocialCareTypeRepo { get; }
        TimePermissionsTypeRepo TimePermissionsTypeRepo { get; }
        TypeResidencyFeeRepo TypeResidencyFeeRepo { get; }
        TrackRepo TrackRepo { get; }
        EmployeeDelegationRepo EmployeeDelegationRepo { get; }
        StoreTransactionRequestRepo StoreTransactionRequestRepo { get; }
        RequestTypeRepo RequestTypeRepo { get; }
        OverTimeRequestRepo OverTimeRequestRepo { get; }
        PermissionRequestRepo PermissionRequestRepo { get; }
        CombinedVacationRequestRepo CombinedVacationRequestRepo { get; }
        WfEmployeeTrackRepo WfEmployeeTrackRepo { get; }
        // signature repositories
        SignatureRepo<Entities.AttendanceRequests.PermissionRequestSignature> PermissionRequestSignatureRepo { get; }
        /// <summary>
        /// Combined vacations use their own signature repository instead of SignatureRepo of a
        /// signature entity.
        /// </summary>
        CombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo { get; }
        SignatureRepo<Entities.FinancialRequests.LoanRequestSignature> LoanRequestSignatureRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestSignature> OverTimeRequestSignatureRepo { get; }
        /// <summary>
        /// Overtime has two signature repositories: the plain one above and this final one.
        /// </summary>
        OverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.PenaltyRequestSignature> PenaltyRequestSignaturesRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.PromotionRequestSignature> PromotionRequestSignaturRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.ResignationRequestSignature> ResignationRequestSignatureRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.AirTicketRequestSignature> AirTicketRequestSignatureRepo { get; }
        SignatureRepo<Entities.AttendanceRequests.FingerPrintRequestSignature> FingerPrintRequestSignatureRepo { get; }
        SignatureRepo<Entities.AdministrativeRequests.DisclaimerRequestSignature> DisclaimerRequestSignatureRepo { get; }
        SignatureRepo<Entities.RecruitRequests.NewEmployeesRequestSignature> NewEmployeesRequestSignatureRepo { get; }
        /// <summary>
        /// Compensation day-off likewise has a plain and a final signature repository.
        /// </summary>
        SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo { get; }
        SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo { get; }
        /// <summary>
        /// Returns an int and no audit rows; CommitTransaction is the call that yields them.
        /// </summary>
        int Commit();
        // Saves the changes and returns an audit row for each entity added, changed or deleted.
        List<AuditDataModel> CommitTransaction();
        // Writes audit rows to the AuditLog table.
        void LogSaveChangesData(List<AuditDataModel> auditData);
    }
}
