using AutoMapper;
using DAL.Workflow;

namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// What the request app services share: building a request's chain of signatures from its
    /// track, resolving the users of each step, and sending the notifications.
    /// </summary>
    public partial class WFCommonRequestFunctions
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;

        public WFCommonRequestFunctions(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public LogData LogData { get; set; }
    }
}
