/*
 * Declares adding, editing and removing master requests, reading a request type by id and saving
 * contract-renewal signatures; Add and Edit return the saved entity and hand back the employees to
 * mail through an out list.
 */
using DAL.Workflow.Entities;
using Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BLL.Workflow._IAppServices
{
    public interface IMasterRequestsAppService
    {
        WfRequestTypeDto GetRequestTypeById(int id);
        WfMasterRequest Add(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false);
        WfMasterRequest Edit(WfMasterRequestDto dto, out List<EmployeeDto> lstMailAddresses, bool cantAddOtherReqWhenHavePending = false);
        Task Remove(WfMasterRequest entity, int actionBy);
        /// <summary>
        /// Returns a list of employees and also fills an out list of the same type; both codes
        /// default to empty strings.
        /// </summary>
        List<EmployeeDto> SaveRenewContractRequestSignatures(WfMasterRequest entity, bool isAdd, out List<EmployeeDto> lstMailAddresses, string hirarchyCode = "", string otherSectionCode = "");
    }
}
