using AutoMapper;

namespace BLL.Workflow.Mapping
{
    /// <summary>
    /// The AutoMapper profile that holds every map the app services use.
    /// </summary>
    public class WorkflowProfile : Profile
    {
    }
}
