/*
 * Maps the master-request tables of WorkflowContext: track details, request files, delegations,
 * and the data of store transaction, monthly effects and manpower budget requests. Each such data
 * row uses its master request's code as its own key in a one-to-one relation, so a master request
 * has at most one row of each of these types.
 */
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.FinancialRequests;
using DAL.Workflow.Entities.InventoryRequests;
using DAL.Workflow.Entities.RecruitRequests;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of master requests, tracks, delegations and store transactions.
    public partial class WorkflowContext
    {
        public DbSet<WfTrackDetail> WF_TrackDetails { get; set; }
        public DbSet<WfMasterRequestsFile> WF_MasterRequestsFiles { get; set; }
        public DbSet<EmployeeDelegation> EmployeeDelegation { get; set; }
        public DbSet<StoreTransactionRequest> WF_StoreTransactionRequest { get; set; }
        public DbSet<MonthlyEffectsRequest> WF_MonthlyEffectsRequest { get; set; }
        public DbSet<ManpowerBudgetRequest> WF_ManpowerBudgetRequest { get; set; }

        private void OnModelCreatingMasterRequests(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<WfTrackDetail>().HasKey(p => p.TrackDetailId);
            // Track details are reached only through WfTrack.WfTrackDetails; WfTrackDetail has no
            // navigation back.
            modelBuilder.Entity<WfTrack>().HasMany(p => p.WfTrackDetails).WithOne().HasForeignKey(p => p.TrackId);
            modelBuilder.Entity<WfMasterRequestsFile>().HasKey(p => p.MasterRequestsFileCode);
            // Files and conditions hang off the request by MasterRequestCode, with no navigation
            // back to the request.
            modelBuilder.Entity<WfMasterRequest>().HasMany(p => p.WfMasterRequestsFiles).WithOne().HasForeignKey(p => p.MasterRequestCode);
            modelBuilder.Entity<WfMasterRequest>().HasMany(p => p.WfMasterRequestsConditionNaviagtions).WithOne().HasForeignKey(p => p.MasterRequestCode);
            // Removing a parent request does not remove the requests built on it.
            modelBuilder.Entity<WfMasterRequest>().HasOne(p => p.ParentRequestNavigation).WithMany()
                .HasForeignKey(p => p.ParentRequestCode).OnDelete(DeleteBehavior.Restrict);
            modelBuilder.Entity<EmployeeDelegation>().HasKey(p => p.EmployeeDelegationCode);

            // The data of a request's own type shares the request's key.
            modelBuilder.Entity<StoreTransactionRequest>().HasKey(p => p.MasterRequestCode);
            // This relation is set from the StoreTransactionRequest side and names a navigation at
            // both ends, while the two below are set from WfMasterRequest with no navigation back.
            modelBuilder.Entity<StoreTransactionRequest>().HasOne(p => p.MasterRequestCodeNavigation)
                .WithOne(p => p.StoreTransactionRequestNavigations).HasForeignKey<StoreTransactionRequest>(p => p.MasterRequestCode);
            modelBuilder.Entity<MonthlyEffectsRequest>().HasKey(p => p.MasterRequestCode);
            // Because the foreign key is also the key, a monthly effects row can exist only with
            // the master request of the same code.
            modelBuilder.Entity<WfMasterRequest>().HasOne(p => p.MonthlyEffectsRequestNavigations).WithOne()
                .HasForeignKey<MonthlyEffectsRequest>(p => p.MasterRequestCode);
            modelBuilder.Entity<ManpowerBudgetRequest>().HasKey(p => p.MasterRequestCode);
            // In a one-to-one relation the type argument of HasForeignKey picks the dependent:
            // ManpowerBudgetRequest holds the key, and WfMasterRequest is the principal.
            modelBuilder.Entity<WfMasterRequest>().HasOne(p => p.WF_ManpowerBudgetRequestNavigations).WithOne()
                .HasForeignKey<ManpowerBudgetRequest>(p => p.MasterRequestCode);
        }
    }
}
