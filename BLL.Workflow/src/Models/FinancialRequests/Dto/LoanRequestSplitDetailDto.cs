/*
 * One split line of a loan type: an optional percentage, calculate number, installment flag and
 * installment cap, plus the installment count, PYear and Period.
 */
namespace Models.Workflow.FinancialRequests.Dto
{
    public class LoanRequestSplitDetailDto
    {
        public double? LoanPercentage { get; set; }
        public int? CalculateNumber { get; set; }
        public bool? IsInstallment { get; set; }
        public int? MaxInstallmentsCount { get; set; }
        public int InstallmentsCount { get; set; }
        public int PYear { get; set; }
        public int Period { get; set; }
    }
}
