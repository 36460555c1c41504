/*
 * One split of a loan type, joined by LoanTypeCode, with an optional percentage, calculation
 * number and installment settings.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class LoanTypeSplit
    {
        public int LoanTypeSplitCode { get; set; }
        public int LoanTypeCode { get; set; }
        public double? LoanPercentage { get; set; }
        public int? CalculateNumber { get; set; }
        public bool? IsInstallment { get; set; }
        public int? MaxInstallmentsCount { get; set; }
    }
}
