/*
 * Declares the final sign-off of overtime requests: a paged search of final signatures by user,
 * loading one final signature or all of a request's, preparing and loading details, computing
 * employees' overtime, saving a final signature and reading an overtime text by lookup code.
 */
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.Reports.Dto;
using SST.ExtensionMethods.Paging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices.AdministrativeRequests
{
    // Final sign-off of overtime requests.
    public interface IOverTimeRequestFinalSignaturesAppService
    {
        /// <summary>
        /// Filters and paging come in through RequestSearchDto, and the page comes back wrapped in
        /// a PagingResult.
        /// </summary>
        PagingResult<OverTimeRequestFinalSignatureGridDto> GetOverTimeRequestFinalSignaturesByUser(RequestSearchDto searchDto);
        OverTimeRequestFinalSignatureDto GetFinalSignatureById(long overTimeRequestFinalSignatureCode);
        Task<List<OverTimeRequestFinalSignatureDto>> GetOverTimeRequestsFinalSignatures(long id);
        OverTimeFinalSigDetailsDto GetFinalSigWithDetails(long finalSigId);
        /// <summary>
        /// The asynchronous partner of GetFinalSigWithDetails; both return
        /// OverTimeFinalSigDetailsDto.
        /// </summary>
        Task<OverTimeFinalSigDetailsDto> PrepareOverTimeFinal(long id);
        List<OverTimeRequestCalculateEmpOvertimeView> CalculateEmployeesOvertimeFinal(RequestSearchDto searchDto);
        int SaveOverTimeFinalSignature(OverTimeRequestFinalSignatureDto dto);
        string GetOvertimeDependOnType(int lookupCode);
    }
}
