/*
 * A loan type's category code and flags (editable loan date, shown deduction start month,
 * guarantor, split loan), with its split lines as LoanRequestSplitDetailDto items.
 */
using System.Collections.Generic;

namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanTypeWithCustomDetialsDto
    {
        public int LoanTypeCategoryCode { get; set; }
        public bool CanEditLoanDate { get; set; }
        public bool DisplayMonthToStartLoanDeduct { get; set; }
        public bool HasGuarantor { get; set; }
        public bool IsSplitLoan { get; set; }
        public List<LoanRequestSplitDetailDto> LoanTypeSplit { get; set; }
    }
}
