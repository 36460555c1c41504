/*
 * Holds the employee list and contract types a contract renewal request form chooses from.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class RenewContractRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<ContractDto> Contracts { get; set; }
    }
}
