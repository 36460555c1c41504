/*
 * Maps overtime requests, their final signatures and the request status table; OnModelCreating
 * calls OnModelCreatingOverTime. A request links to its employee through EmployeeId and to its
 * track through TrackCode, and it owns its final signatures through OverTimeRequestId. Each final
 * signature links to its signer's SecurityUser by UserId and to a status by Approved.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of overtime requests and their final signatures.
    public partial class WorkflowContext
    {
        public DbSet<OverTimeRequest> WF_OverTimeRequest { get; set; }
        public DbSet<WfRequestStatus> WF_RequestStatus { get; set; }

        private void OnModelCreatingOverTime(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OverTimeRequest>().HasKey(p => p.OverTimeRequestId);
            modelBuilder.Entity<OverTimeRequest>().HasOne(p => p.EmployeeCodeNavigation).WithMany().HasForeignKey(p => p.EmployeeId);
            modelBuilder.Entity<OverTimeRequest>().HasOne(p => p.TrackCodeNavigation).WithMany().HasForeignKey(p => p.TrackCode);
            modelBuilder.Entity<OverTimeRequest>().HasMany(p => p.WfOverTimeRequestFinalSignatures).WithOne(p => p.OverTimeRequestCodeNavigation)
                .HasForeignKey(p => p.OverTimeRequestId);
            // Approved is a foreign key to RequestStatusCode, so a signature's status byte has to
            // match a WF_RequestStatus row.
            modelBuilder.Entity<OverTimeRequestFinalSignature>().HasOne(p => p.WfRequestStatus).WithMany().HasForeignKey(p => p.Approved);
            modelBuilder.Entity<OverTimeRequestFinalSignature>().HasOne(p => p.UserCodeNavigation).WithMany().HasForeignKey(p => p.UserId);
            modelBuilder.Entity<WfRequestStatus>().HasKey(p => p.RequestStatusCode);
            // Status codes are fixed values that the application supplies: EF inserts the
            // RequestStatusCode set on the entity and does not expect the database to generate it.
            modelBuilder.Entity<WfRequestStatus>().Property(p => p.RequestStatusCode).ValueGeneratedNever();
        }
    }
}
