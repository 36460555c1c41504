/*
 * Defines the EF Core context over a PostgreSQL database. Employees, shifts, schedules, holidays,
 * vacation types, permission and transfer requests, config parameters and app versions are mapped
 * here, and the partial parts add their own tables. OnConfiguring chooses Npgsql, the
 * Migrations.Workflow assembly and lowercase names, and ConfigureConventions gives DateTime
 * properties a zone-less timestamp type. OnModelCreating sets the dbo schema and the keys, then
 * calls each partial OnModelCreating method. GetSqlQueryScalar runs raw SQL through Dapper.
 */
using Dapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System;

namespace DAL.Workflow.ApplicationContext
{
    public partial class WorkflowContext : DbContext
    {
        public DbSet<Employee> Employees { get; set; }
        public DbSet<EmployeesExtend> EmployeesExtend { get; set; }
        public DbSet<ShiftsTypes> ShiftsTypes { get; set; }
        public DbSet<TimeScheduleTypes> TimeScheduleTypes { get; set; }
        public DbSet<HolidaysMap> HolidaysMap { get; set; }
        public DbSet<VacationType> VacationType { get; set; }
        public DbSet<WF_PermissionRequest> WF_PermissionRequest { get; set; }
        public DbSet<WF_TransferRequest> WF_TransferRequest { get; set; }
        public DbSet<ConfigParameter> ConfigParameter { get; set; }
        public DbSet<WorkFlowMobileAppVersion> WorkFlowMobileAppVersion { get; set; }

        /// <summary>
        /// Runs for each new context instance, so the connection string is read then. The naming
        /// convention lowercases tables and columns, so WF_PermissionRequest becomes
        /// wf_permissionrequest.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The migrations have no model snapshot, so EF would always report pending changes.
            optionsBuilder.UseNpgsql(ConnectionManager.BranchConnectionString, o => o.MigrationsAssembly("Migrations.Workflow"))
                .UseLowerCaseNamingConvention()
                .ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning));
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // SQL Server's datetime has no time zone.
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }

        /// <summary>
        /// Tables without a schema of their own go to dbo. A new partial OnModelCreating part has
        /// to be called from here, like the ones below, to take effect.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema("dbo");
            modelBuilder.Entity<Employee>().HasKey(p => p.EmployeeCode);
            modelBuilder.Entity<EmployeesExtend>().HasKey(p => p.EmployeeExtendCode);
            modelBuilder.Entity<ShiftsTypes>().HasKey(p => p.ShiftCode);
            modelBuilder.Entity<TimeScheduleTypes>().HasKey(p => p.TimeScheduleTypeCode);
            modelBuilder.Entity<HolidaysMap>().HasKey(p => p.DayDate);
            // Overrides the DateTime convention: the key is a calendar day, so each day has at
            // most one HolidaysMap row.
            modelBuilder.Entity<HolidaysMap>().Property(p => p.DayDate).HasColumnType("date");
            modelBuilder.Entity<VacationType>().HasKey(p => p.VacationCode);
            modelBuilder.Entity<WF_PermissionRequest>().HasKey(p => p.PermissionRequestId);
            // Rows written without a window (older permission rows) read as 00:00.
            modelBuilder.Entity<WF_PermissionRequest>().Property(p => p.TimeFrom).HasDefaultValue(TimeSpan.Zero);
            modelBuilder.Entity<WF_PermissionRequest>().Property(p => p.TimeTo).HasDefaultValue(TimeSpan.Zero);
            modelBuilder.Entity<WF_TransferRequest>().HasKey(p => p.TransferRequestId);
            // Config values are looked up by ConfigKey, which is unique because it is the key; the
            // key strings live in ConfigParametersKeys.
            modelBuilder.Entity<ConfigParameter>().HasKey(p => p.ConfigKey);
            OnModelCreatingLookups(modelBuilder);
            OnModelCreatingRequests(modelBuilder);
            OnModelCreatingEmployees(modelBuilder);
            OnModelCreatingMasterRequests(modelBuilder);
            OnModelCreatingNotifications(modelBuilder);
            OnModelCreatingOverTime(modelBuilder);
            OnModelCreatingVacations(modelBuilder);
        }

        /// <summary>
        /// Runs a query and returns the first column of its first row; NULL and no row give null.
        /// </summary>
        public object GetSqlQueryScalar(string sqlQuery)
        {
            // Dapper opens a closed connection for the call and closes it again. The SQL runs
            // exactly as given, with no parameters, and the result is the raw provider value; for
            // example, a PostgreSQL count(*) comes back as a long.
            return Database.GetDbConnection().ExecuteScalar(sqlQuery);
        }
    }
}
