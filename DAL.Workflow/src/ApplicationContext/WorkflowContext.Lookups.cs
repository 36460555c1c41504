/*
 * Maps the organisation, track and lookup tables of WorkflowContext with EF Core.
 * OnModelCreatingLookups gives each entity its key, a composite one where a row is identified by a
 * pair, and sets the two relations that carry a navigation: section to department and employee
 * track to track. Like the other parts of the context, it is private, so only WorkflowContext can
 * call it.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Models;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Entities.Salary;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of organisation structure, tracks and lookup tables.
    public partial class WorkflowContext
    {
        public DbSet<Division> Division { get; set; }
        public DbSet<Department> Department { get; set; }
        public DbSet<Section> Section { get; set; }
        public DbSet<Position> Position { get; set; }
        public DbSet<Location> Location { get; set; }
        public DbSet<EmployeeAssignment> EmployeeAssignment { get; set; }
        public DbSet<EmployeeReplacement> EmployeeReplacement { get; set; }
        /// <summary>
        /// These two sets are named WF_Track and WF_EmployeeTrack, unlike their entity types, and
        /// by EF Core's convention that property name is the default table name.
        /// </summary>
        public DbSet<WfTrack> WF_Track { get; set; }
        public DbSet<WfEmployeeTrack> WF_EmployeeTrack { get; set; }
        public DbSet<ClosingMonths> ClosingMonths { get; set; }
        public DbSet<UserType> UserType { get; set; }
        public DbSet<UserSectionPrivilege> UserSectionPrivilege { get; set; }
        public DbSet<PartShift> PartShift { get; set; }
        public DbSet<GeneralType> GeneralType { get; set; }
        public DbSet<TimePermissionsKind> TimePermissionsKind { get; set; }
        public DbSet<InsteadOFTimeSign> InsteadOFTimeSign { get; set; }
        public DbSet<RecommendationType> RecommendationType { get; set; }
        public DbSet<FactorType> FactorType { get; set; }
        public DbSet<Nationality> Nationality { get; set; }
        public DbSet<Contract> Contract { get; set; }
        public DbSet<AcademicTrackType> AcademicTrackType { get; set; }
        public DbSet<SubContractGroup> SubContractGroup { get; set; }
        public DbSet<HRStatus> HRStatus { get; set; }
        /// <summary>
        /// The set is called LabelsName while its type is LabelsNameModel; it is keyed by LabelKey.
        /// </summary>
        public DbSet<LabelsNameModel> LabelsName { get; set; }

        private void OnModelCreatingLookups(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Division>().HasKey(p => p.DivisionCode);
            modelBuilder.Entity<Department>().HasKey(p => p.DepartmentCode);
            modelBuilder.Entity<Section>().HasKey(p => p.SectionCode);
            // Many sections to one department: DepartmentCodeNavigation loads a section's
            // department, and Department has no list of sections.
            modelBuilder.Entity<Section>().HasOne(p => p.DepartmentCodeNavigation).WithMany().HasForeignKey(p => p.DepartmentCode);
            modelBuilder.Entity<Position>().HasKey(p => p.PositionCode);
            modelBuilder.Entity<Location>().HasKey(p => p.LocationCode);
            // An employee can hold several assignments, one for each Serial;
            // WfMasterRequestDto.AssignmentCode holds that Serial.
            modelBuilder.Entity<EmployeeAssignment>().HasKey(p => new { p.EmployeeCode, p.Serial });
            // One row for each pair of employee and replacement employee.
            modelBuilder.Entity<EmployeeReplacement>().HasKey(p => new { p.EmployeeCode, p.ReplacementEmployeeCode });
            modelBuilder.Entity<WfTrack>().HasKey(p => p.TrackId);
            modelBuilder.Entity<WfEmployeeTrack>().HasKey(p => p.EmployeeTrackId);
            // Each employee track points to one WfTrack through Track, with no list back on
            // WfTrack; the details of a track are mapped in the master-requests part.
            modelBuilder.Entity<WfEmployeeTrack>().HasOne(p => p.Track).WithMany().HasForeignKey(p => p.TrackId);
            // One row for each closed year and month pair.
            modelBuilder.Entity<ClosingMonths>().HasKey(p => new { p.ClosingYear, p.ClosingMonth });
            modelBuilder.Entity<UserType>().HasKey(p => p.UserTypeCode);
            // Privileges are held per user and section, so a user with rights on three sections
            // has three rows.
            modelBuilder.Entity<UserSectionPrivilege>().HasKey(p => new { p.SecurityUserCode, p.SectionCode });
            modelBuilder.Entity<PartShift>().HasKey(p => p.PartShiftCode);
            modelBuilder.Entity<GeneralType>().HasKey(p => p.GeneralTypeCode);
            modelBuilder.Entity<TimePermissionsKind>().HasKey(p => p.TimePermissionsKindCode);
            modelBuilder.Entity<InsteadOFTimeSign>().HasKey(p => p.InsteadOFTimeSignCode);
            modelBuilder.Entity<RecommendationType>().HasKey(p => p.RecommendationTypeCode);
            modelBuilder.Entity<FactorType>().HasKey(p => p.FactorTypeCode);
            modelBuilder.Entity<Nationality>().HasKey(p => p.NationalityCode);
            modelBuilder.Entity<Contract>().HasKey(p => p.ContractCode);
            modelBuilder.Entity<AcademicTrackType>().HasKey(p => p.AcademicTrackTypeCode);
            modelBuilder.Entity<SubContractGroup>().HasKey(p => p.SubContractGroupCode);
            modelBuilder.Entity<HRStatus>().HasKey(p => p.HrstatusCode);
            modelBuilder.Entity<LabelsNameModel>().HasKey(p => p.LabelKey);
        }
    }
}
