/*
 * Options of one loan type, joined by LoanTypeCode: editable loan date, showing the deduction
 * start month, and guarantor requirement.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class LoanTypeDetials
    {
        public int LoanTypeDetialsCode { get; set; }
        public int LoanTypeCode { get; set; }
        public bool CanEditLoanDate { get; set; }
        public bool DisplayMonthToStartLoanDeduct { get; set; }
        public bool HasGuarantor { get; set; }
    }
}
