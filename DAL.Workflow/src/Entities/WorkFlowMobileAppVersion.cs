/*
 * A mobile app version number, with a flag that enforces the update.
 */
namespace DAL.Workflow.Entities
{
    public class WorkFlowMobileAppVersion
    {
        public int Id { get; set; }
        public int VersionNumber { get; set; }
        public bool IsEnforceUpdate { get; set; }
    }
}
