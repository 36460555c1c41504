/*
 * Adds to the workflow profile the maps from the mail and push notification template entities to
 * their DTOs, copying same-named members.
 */
using AutoMapper;
using DAL.Workflow.Entities.Notifications;
using Models.Workflow;

namespace BLL.Workflow.Mapping
{
    public partial class WorkflowProfile
    {
        // Maps of signature notifications.
        private void CreateNotificationMaps()
        {
            CreateMap<EmailTemplate, EmailTemplateDto>();
            CreateMap<MobileNotificationTemplate, MobileNotificationTemplateDto>();
        }
    }
}
