/*
 * Bundles the employee lookup list with the social care types for a social care request.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class SocialCareRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<SocialCareTypeCommonDto> SocialCareListDto { get; set; }
    }
}
