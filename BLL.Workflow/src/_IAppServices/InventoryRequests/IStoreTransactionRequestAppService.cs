/*
 * Declares reading, saving and removing store transaction requests: a paged search, loading by id
 * with or without signatures, the details, the employee's track for a request type, saving and
 * removing. Most members are asynchronous.
 */
using Models.Workflow;
using Models.Workflow.InventoryRequests.Dto;
using SST.ExtensionMethods.Paging;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.InventoryRequests
{
    public interface IStoreTransactionRequestAppService
    {
        Task<PagingResult<WfStoreTransactionRequestOutPutDto>> GetAll(RequestSearchDto search);
        Task<WfStoreTransactionRequestOutPutDto> GetById(int id);
        Task<WfStoreTransactionRequestOutPutDto> GetDetails(int id);
        WfTrackDto GetEmployeeTrack(int employeeId, int requestTypeId);
        WfMasterRequestDto GetWithOutSigById(int id);
        /// <summary>
        /// The id defaults to 0 when left out, and it is a long, while the other ids here are int.
        /// </summary>
        Task SaveStoreTransactionRequest(WfMasterRequestDto masterRequestDto, long id = 0);
        Task<int> Remove(int id, int actionBy);
    }
}
