/*
 * Adds the overtime final sign-off maps: search input to the data-layer search model, overtime
 * requests and final signatures in both directions, and calculated overtime rows to their view.
 */
using AutoMapper;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Reports.Dto;

namespace BLL.Workflow.Mapping
{
    public partial class WorkflowProfile
    {
        // Maps of overtime final sign-off.
        private void CreateOverTimeMaps()
        {
            CreateMap<RequestSearchDto, RequestSearchModel>();
            CreateMap<EmployeeInfo, EmployeeInfoOutPutDto>();
            CreateMap<SecurityUser, SecurityUserDto>();
            CreateMap<OverTimeRequest, OverTimeRequestDto>();
            CreateMap<OverTimeRequestDto, OverTimeRequest>();
            CreateMap<OverTimeRequestFinalSignature, OverTimeRequestFinalSignatureDto>();
            // Ignore stops the DTO from writing UserCodeNavigation: an entity being mapped onto
            // keeps its current value, and a new entity keeps the default.
            CreateMap<OverTimeRequestFinalSignatureDto, OverTimeRequestFinalSignature>()
                .ForMember(d => d.UserCodeNavigation, o => o.Ignore());
            CreateMap<OverTimeRequestCalculateEmpOvertime, OverTimeRequestCalculateEmpOvertimeView>();
        }
    }
}
