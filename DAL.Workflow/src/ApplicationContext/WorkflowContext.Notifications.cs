/*
 * Maps four notification tables onto WorkflowContext: mobile tokens of security users, user
 * notifications, e-mail templates and mobile notification templates. OnModelCreating in
 * WorkflowContext calls OnModelCreatingNotifications, which gives each entity a single-column key.
 * No relations are set here, so no navigation joins these tables.
 */
using DAL.Workflow.Entities.Notifications;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    // Tables of notification templates and user tokens.
    public partial class WorkflowContext
    {
        public DbSet<SecurityUserMobileToken> SecurityUserMobileToken { get; set; }
        public DbSet<WorkFlowUserNotification> WorkFlowUserNotification { get; set; }
        public DbSet<EmailTemplate> EmailTemplate { get; set; }
        public DbSet<MobileNotificationTemplate> MobileNotificationTemplate { get; set; }

        private void OnModelCreatingNotifications(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SecurityUserMobileToken>().HasKey(p => p.SecurityUserMobileTokenCode);
            modelBuilder.Entity<WorkFlowUserNotification>().HasKey(p => p.WorkFlowUserNotificationCode);
            modelBuilder.Entity<EmailTemplate>().HasKey(p => p.EmailTemplateCode);
            modelBuilder.Entity<MobileNotificationTemplate>().HasKey(p => p.MobileNotificationTemplateCode);
        }
    }
}
