/*
 * Maps several groups of tables: security users and privileges, request types, master requests
 * with their signatures and conditions, penalty, vacation-due, air-ticket and promotion data, the
 * lookup tables and the per-request signature tables. By EF convention a DbSet's property name
 * gives its table's name, and the context's naming convention lowercases it, so renaming a
 * property renames its table. OnModelCreatingRequests is called from OnModelCreating. It sets the
 * keys, the composite keys that keep a pair unique, and the foreign keys. Relations use WithMany()
 * or WithOne() with no argument, so the other side has no navigation back.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.RecruitRequests;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of requests, signatures and security users.
    public partial class WorkflowContext
    {
        public DbSet<SecurityUser> SecurityUser { get; set; }
        public DbSet<SecurityPrivilege> SecurityPrivilege { get; set; }
        public DbSet<SecurityUserPrivilege> SecurityUserPrivilege { get; set; }
        public DbSet<WfRequestType> WF_RequestType { get; set; }
        /// <summary>
        /// A WF_MasterRequests row owns its WF_MasterRequestsSignature rows through
        /// MasterRequestCode and lists its conditions in WF_MasterRequestsCondition.
        /// </summary>
        public DbSet<WfMasterRequest> WF_MasterRequests { get; set; }
        public DbSet<WfMasterRequestsSignature> WF_MasterRequestsSignature { get; set; }
        public DbSet<WfMasterRequestsCondition> WF_MasterRequestsCondition { get; set; }
        public DbSet<EmailNotificationLog> EmailNotificationLog { get; set; }
        public DbSet<EmployeePenalty> EmployeePenalty { get; set; }
        public DbSet<EmployeeVacationDue> EmployeeVacationDue { get; set; }
        public DbSet<SaveAirTicket> SaveAirTicket { get; set; }
        public DbSet<PromotionRequestCondition> WF_PromotionRequestCondition { get; set; }
        public DbSet<PromotionRequestSalaryDetail> WF_PromotionRequestSalaryDetail { get; set; }
        /// <summary>
        /// Mapped as table WF_CardQuantity with Quantity as its key, so each quantity value can
        /// appear in one row only.
        /// </summary>
        public DbSet<CardNoModel> WF_CardQuantity { get; set; }

        public DbSet<Bank> Bank { get; set; }
        public DbSet<MaritalStatus> MaritalStatus { get; set; }
        public DbSet<PromotionReason> PromotionReason { get; set; }
        public DbSet<Level> Level { get; set; }
        public DbSet<PenaltyCategory> PenaltyCategory { get; set; }
        public DbSet<MaintenanceType> MaintenanceType { get; set; }
        public DbSet<Direction> Direction { get; set; }
        public DbSet<VehicleType> VehicleType { get; set; }
        public DbSet<RelativeType> RelativeType { get; set; }
        public DbSet<Airline> Airline { get; set; }
        public DbSet<AirTicketCondition> AirTicketCondition { get; set; }
        public DbSet<JobType> JobType { get; set; }
        public DbSet<Currency> Currency { get; set; }
        public DbSet<EmployeeGrade> EmployeeGrade { get; set; }
        public DbSet<ConditionCategory> ConditionCategory { get; set; }
        public DbSet<Condition> Condition { get; set; }
        public DbSet<PositionCondition> PositionCondition { get; set; }
        public DbSet<EmployeeDataType> EmployeeDataType { get; set; }
        public DbSet<LetterAuthority> LetterAuthority { get; set; }
        public DbSet<LetterType> LetterType { get; set; }
        public DbSet<MedicalInsuranceRequestStatus> MedicalInsuranceRequestStatus { get; set; }
        public DbSet<Foundation> Foundation { get; set; }
        public DbSet<CompensationAllowanceType> CompensationAllowanceType { get; set; }

        // signature tables
        public DbSet<PermissionRequestSignature> WF_PermissionRequestSignature { get; set; }
        /// <summary>
        /// Signature entities such as AirTicketRequestSignature implement IRequestSignature
        /// (UserId, Turn), but each keeps its own table and its own key property.
        /// </summary>
        public DbSet<VacationRequestSignature> WF_VacationRequestSignature { get; set; }
        public DbSet<LoanRequestSignature> WF_LoanRequestSignature { get; set; }
        public DbSet<OverTimeRequestSignature> WF_OverTimeRequestSignature { get; set; }
        public DbSet<OverTimeRequestFinalSignature> WF_OverTimeRequestFinalSignature { get; set; }
        public DbSet<PenaltyRequestSignature> WF_PenaltyRequestSignatures { get; set; }
        public DbSet<PromotionRequestSignature> WF_PromotionRequestSignature { get; set; }
        public DbSet<ResignationRequestSignature> WF_ResignationRequestSignature { get; set; }
        public DbSet<AirTicketRequestSignature> WF_AirTicketRequestSignature { get; set; }
        public DbSet<FingerPrintRequestSignature> WF_FingerPrintRequestSignature { get; set; }
        public DbSet<DisclaimerRequestSignature> WF_DisclaimerRequestSignature { get; set; }
        public DbSet<NewEmployeesRequestSignature> WF_NewEmployeesRequestSignature { get; set; }
        public DbSet<CompensationDayOfRequestSignature> WF_CompensationDayOfRequestSignature { get; set; }
        public DbSet<CompensationDayOfRequestFinalSignature> WF_CompensationDayOfRequestFinalSignature { get; set; }

        private void OnModelCreatingRequests(ModelBuilder modelBuilder)
        {
            // A security user is keyed by its code. EmployeeCode links it to an Employee, and
            // WithMany() leaves Employee without a list of its users.
            modelBuilder.Entity<SecurityUser>().HasKey(p => p.SecurityUserCode);
            modelBuilder.Entity<SecurityUser>().HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeCode);
            modelBuilder.Entity<SecurityPrivilege>().HasKey(p => p.SecurityPrivilegeCode);
            // The pair is the key, so granting the same privilege to the same user twice fails
            // instead of adding a duplicate row.
            modelBuilder.Entity<SecurityUserPrivilege>().HasKey(p => new { p.SecurityUserCode, p.SecurityPrivilegeCode });
            modelBuilder.Entity<WfRequestType>().HasKey(p => p.RequestTypeId);
            modelBuilder.Entity<WfMasterRequest>().HasKey(p => p.MasterRequestCode);
            modelBuilder.Entity<WfMasterRequestsSignature>().HasKey(p => p.MasterRequestsSignatureCode);
            // Signatures point back with MasterRequestCode, but the signature type has no
            // navigation to its request; only the master request side navigates.
            modelBuilder.Entity<WfMasterRequest>().HasMany(p => p.WfMasterRequestsSignatures).WithOne().HasForeignKey(p => p.MasterRequestCode);
            // A condition appears once per master request, and ConditionCodeNavigation loads its
            // Condition row.
            modelBuilder.Entity<WfMasterRequestsCondition>().HasKey(p => new { p.MasterRequestCode, p.ConditionCode });
            modelBuilder.Entity<WfMasterRequestsCondition>().HasOne(p => p.ConditionCodeNavigation).WithMany().HasForeignKey(p => p.ConditionCode);
            modelBuilder.Entity<EmailNotificationLog>().HasKey(p => p.EmailNotificationLogCode);
            modelBuilder.Entity<EmployeePenalty>().HasKey(p => p.EmployeePenaltyCode);
            // One due row per employee and year: employee 15 may have one row for each DueYear
            // value, never two rows with the same DueYear.
            modelBuilder.Entity<EmployeeVacationDue>().HasKey(p => new { p.EmployeeCode, p.DueYear });
            modelBuilder.Entity<SaveAirTicket>().HasKey(p => p.SaveAirTicketCode);
            // A promotion request lists each position condition once;
            // PositionConditionCodeNavgation resolves the code to its PositionCondition.
            modelBuilder.Entity<PromotionRequestCondition>().HasKey(p => new { p.PromotionRequestCode, p.PositionConditionCode });
            modelBuilder.Entity<PromotionRequestCondition>().HasOne(p => p.PositionConditionCodeNavgation).WithMany().HasForeignKey(p => p.PositionConditionCode);
            // One salary line per promotion request and band. BandCode is both part of the key and
            // the foreign key into BasisConfiguration, which is read through BasisCodeNavigation.
            modelBuilder.Entity<PromotionRequestSalaryDetail>().HasKey(p => new { p.PromotionRequestCode, p.BandCode });
            modelBuilder.Entity<PromotionRequestSalaryDetail>().HasOne(p => p.BasisCodeNavigation).WithMany().HasForeignKey(p => p.BandCode);
            modelBuilder.Entity<CardNoModel>().HasKey(p => p.Quantity);
            // Quantity is supplied by the application: EF inserts the value set on the entity and
            // never expects the database to generate it.
            modelBuilder.Entity<CardNoModel>().Property(p => p.Quantity).ValueGeneratedNever();

            // These lookup keys end in Code, which EF's key convention (Id, or the type name plus
            // Id) does not find. Each HasKey call is therefore required: without it the entity has
            // no key and model building fails.
            modelBuilder.Entity<Bank>().HasKey(p => p.BankCode);
            modelBuilder.Entity<MaritalStatus>().HasKey(p => p.MaritalCode);
            modelBuilder.Entity<PromotionReason>().HasKey(p => p.PromotionReasonCode);
            modelBuilder.Entity<Level>().HasKey(p => p.LevelCode);
            modelBuilder.Entity<PenaltyCategory>().HasKey(p => p.PenaltyCategoryCode);
            modelBuilder.Entity<MaintenanceType>().HasKey(p => p.MaintenanceTypeCode);
            modelBuilder.Entity<Direction>().HasKey(p => p.DirectionCode);
            modelBuilder.Entity<VehicleType>().HasKey(p => p.VehicleTypeCode);
            modelBuilder.Entity<RelativeType>().HasKey(p => p.RelativeTypeCode);
            modelBuilder.Entity<Airline>().HasKey(p => p.AirlineCode);
            modelBuilder.Entity<AirTicketCondition>().HasKey(p => p.AirTicketConditionCode);
            modelBuilder.Entity<JobType>().HasKey(p => p.JobTypeCode);
            modelBuilder.Entity<Currency>().HasKey(p => p.CurrencyCode);
            modelBuilder.Entity<EmployeeGrade>().HasKey(p => p.EmployeeGradeCode);
            modelBuilder.Entity<ConditionCategory>().HasKey(p => p.ConditionCategoryCode);
            modelBuilder.Entity<Condition>().HasKey(p => p.ConditionCode);
            // A condition belongs to a category through ConditioncategoryCode. PositionCondition
            // below links to a Condition the same way through ConditionCode, which gives the chain
            // position condition, condition, category.
            modelBuilder.Entity<Condition>().HasOne(p => p.ConditionCategoryCodeNavgation).WithMany().HasForeignKey(p => p.ConditioncategoryCode);
            modelBuilder.Entity<PositionCondition>().HasKey(p => p.PositionConditionCode);
            modelBuilder.Entity<PositionCondition>().HasOne(p => p.ConditionCodeNavgation).WithMany().HasForeignKey(p => p.ConditionCode);
            modelBuilder.Entity<EmployeeDataType>().HasKey(p => p.EmployeeDataTypeCode);
            modelBuilder.Entity<LetterAuthority>().HasKey(p => p.LetterAuthorityCode);
            modelBuilder.Entity<LetterType>().HasKey(p => p.LetterTypeCode);
            modelBuilder.Entity<MedicalInsuranceRequestStatus>().HasKey(p => p.MedicalInsuranceRequestStatusCode);
            modelBuilder.Entity<Foundation>().HasKey(p => p.FoundationCode);
            modelBuilder.Entity<CompensationAllowanceType>().HasKey(p => p.CompensationAllowanceTypeCode);

            // Signature keys named as the type plus Id would match EF's convention anyway; these
            // calls keep the keys explicit.
            modelBuilder.Entity<PermissionRequestSignature>().HasKey(p => p.PermissionRequestSignatureId);
            modelBuilder.Entity<VacationRequestSignature>().HasKey(p => p.VacationRequestSignatureId);
            modelBuilder.Entity<LoanRequestSignature>().HasKey(p => p.LoanRequestSignatureId);
            modelBuilder.Entity<OverTimeRequestSignature>().HasKey(p => p.OverTimeRequestSignatureId);
            // Only the key is set here; this entity's links to its request, status and signer are
            // set in OnModelCreatingOverTime.
            modelBuilder.Entity<OverTimeRequestFinalSignature>().HasKey(p => p.OverTimeRequestFinalSignatureId);
            modelBuilder.Entity<PenaltyRequestSignature>().HasKey(p => p.PenaltyRequestSignatureId);
            // An int key ending in Code, which convention would not find, so this call is needed.
            modelBuilder.Entity<PromotionRequestSignature>().HasKey(p => p.PromotionRequestSignatureCode);
            // The signer's column of this table is UserCode (see GetPromotionCountByUser).
            modelBuilder.Entity<PromotionRequestSignature>().Property(p => p.UserId).HasColumnName("usercode");
            modelBuilder.Entity<ResignationRequestSignature>().HasKey(p => p.ResignationRequestSignatureId);
            modelBuilder.Entity<AirTicketRequestSignature>().HasKey(p => p.AirTicketRequestSignatureId);
            modelBuilder.Entity<FingerPrintRequestSignature>().HasKey(p => p.FingerPrintRequestSignatureId);
            modelBuilder.Entity<DisclaimerRequestSignature>().HasKey(p => p.DisclaimerRequestSignatureId);
            modelBuilder.Entity<NewEmployeesRequestSignature>().HasKey(p => p.NewEmployeesRequestSignatureId);
            modelBuilder.Entity<CompensationDayOfRequestSignature>().HasKey(p => p.CompensationDayOfRequestSignatureId);
            modelBuilder.Entity<CompensationDayOfRequestFinalSignature>().HasKey(p => p.CompensationDayOfRequestFinalSignatureId);
        }
    }
}
