/*
 * Builds every repository over one shared WorkflowContext, so all of them use the same change
 * tracker, and a single save writes whatever any of them staged. Commit saves without auditing.
 * CommitTransaction saves too, but first records for each added, modified or deleted entity its
 * table, action, key and old and new column values. Those records go to LogSaveChangesData, which
 * adds them as AuditLog rows and saves a second time. The data changes are therefore already
 * stored when the audit rows are written.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;
using Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// The one context handed to every repository built below. It is passed in and never
        /// disposed here, so its lifetime belongs to whoever created this unit of work.
        /// </summary>
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
            // Each repository gets this same context instance, not a new one. So an entity tracked
            // through one repository is visible to the others, and Commit or CommitTransaction
            // saves the edits of all of them together.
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
            TrackRepo = new TrackRepo(context);
            EmployeeDelegationRepo = new EmployeeDelegationRepo(context);
            StoreTransactionRequestRepo = new StoreTransactionRequestRepo(context);
            RequestTypeRepo = new RequestTypeRepo(context);
            OverTimeRequestRepo = new OverTimeRequestRepo(context);
            PermissionRequestRepo = new PermissionRequestRepo(context);
            CombinedVacationRequestRepo = new CombinedVacationRequestRepo(context);
            WfEmployeeTrackRepo = new WfEmployeeTrackRepo(context);
            // signature repositories
            PermissionRequestSignatureRepo = new SignatureRepo<Entities.AttendanceRequests.PermissionRequestSignature>(context);
            // Most signature repositories are the generic SignatureRepo closed over one signature
            // entity type. CombinedVacationsRequestSignatureRepo and
            // OverTimeRequestFinalSignatureRepo are constructed from their own classes instead.
            CombinedVacationsRequestSignatureRepo = new CombinedVacationsRequestSignatureRepo(context);
            LoanRequestSignatureRepo = new SignatureRepo<Entities.FinancialRequests.LoanRequestSignature>(context);
            OverTimeRequestSignatureRepo = new SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestSignature>(context);
            OverTimeRequestFinalSignatureRepo = new OverTimeRequestFinalSignatureRepo(context);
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
        public TrackRepo TrackRepo { get; }
        public EmployeeDelegationRepo EmployeeDelegationRepo { get; }
        public StoreTransactionRequestRepo StoreTransactionRequestRepo { get; }
        public RequestTypeRepo RequestTypeRepo { get; }
        public OverTimeRequestRepo OverTimeRequestRepo { get; }
        public PermissionRequestRepo PermissionRequestRepo { get; }
        public CombinedVacationRequestRepo CombinedVacationRequestRepo { get; }
        public WfEmployeeTrackRepo WfEmployeeTrackRepo { get; }
        // signature repositories
        public SignatureRepo<Entities.AttendanceRequests.PermissionRequestSignature> PermissionRequestSignatureRepo { get; }
        public CombinedVacationsRequestSignatureRepo CombinedVacationsRequestSignatureRepo { get; }
        public SignatureRepo<Entities.FinancialRequests.LoanRequestSignature> LoanRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.OverTimeRequestSignature> OverTimeRequestSignatureRepo { get; }
        public OverTimeRequestFinalSignatureRepo OverTimeRequestFinalSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.PenaltyRequestSignature> PenaltyRequestSignaturesRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.PromotionRequestSignature> PromotionRequestSignaturRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.ResignationRequestSignature> ResignationRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.AirTicketRequestSignature> AirTicketRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.FingerPrintRequestSignature> FingerPrintRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AdministrativeRequests.DisclaimerRequestSignature> DisclaimerRequestSignatureRepo { get; }
        public SignatureRepo<Entities.RecruitRequests.NewEmployeesRequestSignature> NewEmployeesRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestSignature> CompensationDayOfRequestSignatureRepo { get; }
        public SignatureRepo<Entities.AttendanceRequests.CompensationDayOfRequestFinalSignature> CompensationDayOfRequestFinalSignatureRepo { get; }

        /// <summary>
        /// Returns the count SaveChanges reports for the rows written, and records no audit data.
        /// Everything staged through any repository sharing the context is saved in this call.
        /// </summary>
        public int Commit()
        {
            return _context.SaveChanges();
        }

        /// <summary>
        /// Saves all pending changes and returns one audit record per affected entity. For a
        /// modified entity with columns Id, Name and Salary, where only Salary changed, OldValues
        /// and NewValues each hold just Salary. An added entity gets null OldValues and every
        /// column in NewValues, including a key generated by the save. A deleted entity gets every
        /// original column in OldValues and null NewValues. KeyValues always holds the primary-key
        /// columns.
        /// </summary>
        public List<AuditDataModel> CommitTransaction()
        {
            // Brings entry states and IsModified flags up to date before they are read, even when
            // automatic change detection is switched off. Action keeps the state name as text, so
            // the later test against nameof(EntityState.Deleted) compares the same word "Deleted".
            _context.ChangeTracker.DetectChanges();
            // Original values and the changed columns are read before saving, which resets them.
            var changes = _context.ChangeTracker.Entries()
                .Where(p => p.State == EntityState.Added || p.State == EntityState.Modified || p.State == EntityState.Deleted)
                .Select(p => new
                {
                    Entry = p,
                    Action = p.State.ToString(),
                    Changed = p.Properties.Where(x => p.State != EntityState.Modified || x.IsModified).ToList(),
                    OldValues = p.State == EntityState.Added ? null
                        : ToJson(p.Properties.Where(x => p.State == EntityState.Deleted || x.IsModified), x => x.OriginalValue)
                })
                .ToList();
            // The query above was turned into a list before this point, and that order is
            // required. After SaveChanges, saved entries no longer report Added or Modified and
            // their modified flags are cleared. A query left deferred until now would find no
            // changes, or report wrong old values.
            _context.SaveChanges();
            // Keys are read after saving, so added rows show their generated ids.
            return changes.Select(p => new AuditDataModel
            {
                TableName = p.Entry.Metadata.GetTableName(),
                Action = p.Action,
                KeyValues = ToJson(p.Entry.Properties.Where(x => x.Metadata.IsPrimaryKey()), x => x.CurrentValue),
                OldValues = p.OldValues,
                NewValues = p.Action == nameof(EntityState.Deleted) ? null : ToJson(p.Changed, x => x.CurrentValue)
            }).ToList();
        }

        /// <summary>
        /// Turns each audit record into an AuditLog row and saves it. Normally this takes the list
        /// returned by CommitTransaction. An empty list adds nothing, but SaveChanges still runs,
        /// so any other changes pending in the shared context are written here without an audit
        /// record.
        /// </summary>
        public void LogSaveChangesData(List<AuditDataModel> auditData)
        {
            // Read once, so every row of one batch carries the same local-time AuditDate instead
            // of slightly different times.
            var auditDate = DateTime.Now;
            _context.AuditLog.AddRange(auditData.Select(p => new AuditLog
            {
                TableName = p.TableName,
                Action = p.Action,
                KeyValues = p.KeyValues,
                OldValues = p.OldValues,
                NewValues = p.NewValues,
                AuditDate = auditDate
            }));
            // This plain save does not go through CommitTransaction, so the AuditLog rows are not
            // themselves audited.
            _context.SaveChanges();
        }

        /// <summary>
        /// Serialises the given properties as one JSON object keyed by database column name, not by
        /// property name; for example {"Salary":1200}. The value selector decides whether original
        /// or current values are written, and a null value becomes JSON null.
        /// </summary>
        private static string ToJson(IEnumerable<PropertyEntry> properties, Func<PropertyEntry, object> value)
        {
            return JsonSerializer.Serialize(properties.ToDictionary(p => p.Metadata.GetColumnName(), value));
        }
    }
}
