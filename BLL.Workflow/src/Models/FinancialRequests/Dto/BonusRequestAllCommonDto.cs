/*
 * Bundles the employee lookup list with the bonus types for a bonus request.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class BonusRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<BonusTypeDto> BonusTypeDto { get; set; }
    }
}
