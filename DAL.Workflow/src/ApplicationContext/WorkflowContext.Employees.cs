/*
 * Maps the salary, loan, budget, mission and request-type tables of WorkflowContext with EF Core:
 * one DbSet for each table, and a model-building step that sets keys, composite keys, renamed
 * columns and foreign keys. OnModelCreatingEmployees is private, so only WorkflowContext can run
 * it. Every entity it names gets a key there, because EF Core rejects a model holding an entity
 * with no key unless that entity is marked keyless.
 */
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.Salary;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of employees and the type tables.
    public partial class WorkflowContext
    {
        /// <summary>
        /// By EF Core's convention a DbSet property's name is the default table name, so renaming
        /// one of these changes the table it reads unless a table name is mapped in another place.
        /// </summary>
        public DbSet<BonusType> BonusType { get; set; }
        public DbSet<FingerPrintType> FingerPrintType { get; set; }
        public DbSet<TimePermissionsType> TimePermissionsType { get; set; }
        public DbSet<LoanType> LoanType { get; set; }
        public DbSet<LoanTypeDetials> LoanTypeDetials { get; set; }
        public DbSet<LoanTypeSplit> LoanTypeSplit { get; set; }
        public DbSet<OverTimeType> OverTimeType { get; set; }
        public DbSet<PenaltyType> PenaltyType { get; set; }
        public DbSet<GeneralRequestType> GeneralRequestType { get; set; }
        public DbSet<ResignationReason> ResignationReason { get; set; }
        public DbSet<CostCenter> CostCenter { get; set; }
        public DbSet<FinancialPaymentType> FinancialPaymentType { get; set; }
        public DbSet<ResidenceType> ResidenceType { get; set; }
        public DbSet<TypeResidencyFee> TypeResidencyFee { get; set; }
        public DbSet<Budget> Budget { get; set; }
        public DbSet<MissionPlace> MissionPlace { get; set; }
        public DbSet<MissionPlaceLevel> MissionPlaceLevel { get; set; }
        public DbSet<SocialCareType> SocialCareType { get; set; }
        public DbSet<BasisConfiguration> BasisConfiguration { get; set; }
        public DbSet<EmployeeSalaryItem> EmployeeSalaryItem { get; set; }

        /// <summary>
        /// Each key is set by hand because names such as BonusTypeCode don't fit EF Core's key
        /// convention of Id or the type name plus Id.
        /// </summary>
        private void OnModelCreatingEmployees(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<BonusType>().HasKey(p => p.BonusTypeCode);
            modelBuilder.Entity<FingerPrintType>().HasKey(p => p.FingerPrintTypeCode);
            modelBuilder.Entity<TimePermissionsType>().HasKey(p => p.TimePermissionCode);
            modelBuilder.Entity<LoanType>().HasKey(p => p.LoanTypeCode);
            // LoanType owns two child lists; WithOne() with no argument means the children have no
            // navigation back, only the LoanTypeCode foreign key.
            modelBuilder.Entity<LoanType>().HasMany(p => p.LoanTypeDetialsNavigation).WithOne().HasForeignKey(p => p.LoanTypeCode);
            modelBuilder.Entity<LoanType>().HasMany(p => p.LoanTypeSplitNavigation).WithOne().HasForeignKey(p => p.LoanTypeCode);
            modelBuilder.Entity<LoanTypeDetials>().HasKey(p => p.LoanTypeDetialsCode);
            modelBuilder.Entity<LoanTypeSplit>().HasKey(p => p.LoanTypeSplitCode);
            modelBuilder.Entity<OverTimeType>().HasKey(p => p.OverTimeTypeCode);
            modelBuilder.Entity<PenaltyType>().HasKey(p => p.PenaltyCode);
            modelBuilder.Entity<GeneralRequestType>().HasKey(p => p.GeneralRequestTypeCode);
            modelBuilder.Entity<ResignationReason>().HasKey(p => p.ResignationReasonCode);
            // C# forbids a member named the same as its enclosing type, so the property is
            // CostCenter1, and the next line maps it back to the costcenter column.
            modelBuilder.Entity<CostCenter>().HasKey(p => p.CostCenter1);
            modelBuilder.Entity<CostCenter>().Property(p => p.CostCenter1).HasColumnName("costcenter");
            modelBuilder.Entity<FinancialPaymentType>().HasKey(p => p.FinancialPaymentTypeCode);
            modelBuilder.Entity<ResidenceType>().HasKey(p => p.ResidenceTypeCode);
            modelBuilder.Entity<TypeResidencyFee>().HasKey(p => p.TypeResidencyFeeCode);
            // Composite key: EF Core tracks at most one Budget for each section and position pair,
            // and Budget1 is mapped to the budget column for the same reason as CostCenter1.
            modelBuilder.Entity<Budget>().HasKey(p => new { p.SectionCode, p.PositionCode });
            modelBuilder.Entity<Budget>().Property(p => p.Budget1).HasColumnName("budget");
            modelBuilder.Entity<MissionPlace>().HasKey(p => p.MissionPlaceCode);
            // Keyed by place and level; the relation below sets the MissionPlaceCode foreign key
            // with no navigation on either side.
            modelBuilder.Entity<MissionPlaceLevel>().HasKey(p => new { p.MissionPlaceCode, p.LevelCode });
            modelBuilder.Entity<MissionPlaceLevel>().HasOne<MissionPlace>().WithMany().HasForeignKey(p => p.MissionPlaceCode);
            modelBuilder.Entity<SocialCareType>().HasKey(p => p.SocialCareTypeCode);
            modelBuilder.Entity<BasisConfiguration>().HasKey(p => p.BandCode);
            // One salary item for each employee and band pair, and its BandCode refers to the
            // BandCode key of BasisConfiguration.
            modelBuilder.Entity<EmployeeSalaryItem>().HasKey(p => new { p.EmployeeCode, p.BandCode });
            modelBuilder.Entity<EmployeeSalaryItem>().HasOne<BasisConfiguration>().WithMany().HasForeignKey(p => p.BandCode);
        }
    }
}
