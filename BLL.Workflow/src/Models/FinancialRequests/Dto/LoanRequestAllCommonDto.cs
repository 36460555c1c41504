/*
 * Bundles employee lookups, loan types and a month list of LookupDto pairs with a ClosingYear, for
 * a loan request.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LoanTypeDto> LoanTypeListDto { get; set; }
        public List<LookupDto> MonthsListDto { get; set; }
        public int ClosingYear { get; set; }
    }
}
