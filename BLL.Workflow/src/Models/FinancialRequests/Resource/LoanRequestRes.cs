namespace Models.Workflow.FinancialRequests.Resource
{
    public static class LoanRequestRes
    {
        // What the loan amount is calculated on.
        public const string SalaryItemLabel = "Salary item";
        public const string TotalSalaryLabel = "Total salary";
        public const string StanderNetLabel = "Standard net salary";

        // Loan categories.
        public const string DefaultLoanLabel = "Default";
        public const string MonthlyLoanLabel = "Monthly";
        public const string AnnualLoanLabel = "Annual";

        // How often a loan may be repeated.
        public const string RepeatLoanYearLabel = "Once a year";
        public const string RepeatLoanMonthLabel = "Once a month";
        public const string RepeatLoanServicePeriodLabel = "Once in the service period";

        // What the percentage of the salary is taken from.
        public const string MsgSalaryMonthly = "Monthly salary";
        public const string MsgSalaryYearly = "Yearly salary";
        public const string MsgSalaryMonthsRemainingContract = "Salary of the months remaining in the contract";
    }
}
