/*
 * Maps vacation requests, request files, vacation balances, leave transactions and the audit log;
 * OnModelCreatingVacations is the last part OnModelCreating calls. Vacation signatures hang off a
 * request through VacationRequestId.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of combined vacation requests and the audit log.
    public partial class WorkflowContext
    {
        public DbSet<VacationRequest> WF_VacationRequest { get; set; }
        public DbSet<RequestsFile> WF_RequestsFiles { get; set; }
        public DbSet<VacationsBalance> VacationsBalances { get; set; }
        public DbSet<LeaveTransaction> LeaveTransaction { get; set; }
        public DbSet<AuditLog> AuditLog { get; set; }

        private void OnModelCreatingVacations(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<VacationRequest>().HasKey(p => p.VacationRequestId);
            // Neither side has a navigation, so signatures are loaded by filtering on
            // VacationRequestId, not by Include.
            modelBuilder.Entity<VacationRequest>().HasMany<VacationRequestSignature>().WithOne().HasForeignKey(p => p.VacationRequestId);
            modelBuilder.Entity<RequestsFile>().HasKey(p => p.RequestsFileId);
            // Balances are kept per employee and month: employee 15 has at most one row for a
            // given Year and Month pair.
            modelBuilder.Entity<VacationsBalance>().HasKey(p => new { p.EmployeeCode, p.Year, p.Month });
            modelBuilder.Entity<LeaveTransaction>().HasKey(p => p.LeaveTransactionCode);
            modelBuilder.Entity<AuditLog>().HasKey(p => p.AuditLogId);
        }
    }
}
