/*
 * Holds the same three lists as the HR variant (employee lookups, financial payment types and cost
 * centers), here for a financial payment request.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class FinancialPaymentRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<FinancialPaymentTypeDto> FinancialPaymentTypeDto { get; set; }
        public List<WfCostCenterDto> CostCenterDto { get; set; }
    }
}
