/*
 * Carries a request type's id and name with its RequestTypeCount.
 */
namespace Models.Workflow
{
    public class WorkFlowRequestTypeNotificationDto
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public int RequestTypeCount { get; set; }
    }
}
