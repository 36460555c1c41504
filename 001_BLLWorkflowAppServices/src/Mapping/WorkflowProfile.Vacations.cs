using AutoMapper;
using DAL.Workflow.Entities.AttendanceRequests;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;

namespace BLL.Workflow.Mapping
{
    public partial class WorkflowProfile
    {
        // Maps of combined vacation requests.
        private void CreateVacationMaps()
        {
            // The copy of a request for one employee: its parts and files are copied too, so that
            // saving one employee's parts does not change another's.
            CreateMap<CombinedVacationRequestDto, CombinedVacationRequestDto>();
            CreateMap<CombinedVacationsRequestDetailDto, CombinedVacationsRequestDetailDto>();
            CreateMap<RequestsFileDto, RequestsFileDto>();
            // The part being saved; a null id gives 0, a new row.
            CreateMap<CombinedVacationRequestDto, VacationRequest>();
        }
    }
}
