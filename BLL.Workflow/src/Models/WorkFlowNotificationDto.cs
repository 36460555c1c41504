/*
 * Groups notification entries by request type.
 */
using System.Collections.Generic;

namespace Models.Workflow
{
    public class WorkFlowNotificationDto
    {
        /// <summary>
        /// Starts as an empty list, so it is never null unless a caller sets it so.
        /// </summary>
        public List<WorkFlowRequestTypeNotificationDto> WorkFlowRequestTypesList { get; set; } = new List<WorkFlowRequestTypeNotificationDto>();
    }
}
