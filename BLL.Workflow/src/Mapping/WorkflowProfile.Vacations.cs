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
            // saving one employee's parts does not change another's. A null file list stays null, so
            // that an edit without one keeps the saved files.
            CreateMap<CombinedVacationRequestDto, CombinedVacationRequestDto>().ForMember(d => d.RequestsFiles, o => o.AllowNull());
            CreateMap<CombinedVacationsRequestDetailDto, CombinedVacationsRequestDetailDto>();
            CreateMap<RequestsFileDto, RequestsFileDto>();
            // The part being saved; a null id gives 0, a new row.
            CreateMap<CombinedVacationRequestDto, VacationRequest>();
        }
    }
}
