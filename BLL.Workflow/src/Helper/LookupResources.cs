using Models.Workflow;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Fixed lookup lists that have no table behind them.
    /// </summary>
    public static class LookupResources
    {
        private static List<LookupDto> ToLookup(params (int Code, string Name)[] items)
        {
            return items.Select(p => new LookupDto { LookupCode = p.Code, LookupName = p.Name }).ToList();
        }

        /// <summary>
        /// Months 1 to 12 with their English names.
        /// </summary>
        public static List<LookupDto> GetMonths()
        {
            return Enumerable.Range(1, 12)
                .Select(p => new LookupDto { LookupCode = p, LookupName = CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(p) })
                .ToList();
        }

        /// <summary>
        /// Calculation (closing transaction) numbers 1 to count; zero or less gives an empty list.
        /// </summary>
        public static List<LookupDto> GetCalculationNumber(int count)
        {
            var list = new List<LookupDto>();
            for (int i = 1; i <= count; i++)
            {
                list.Add(new LookupDto { LookupCode = i, LookupName = i.ToString(CultureInfo.InvariantCulture) });
            }
            return list;
        }

        /// <summary>
        /// Directions of a finger print: in or out.
        /// </summary>
        public static List<LookupDto> GetDirectionTypes()
        {
            return ToLookup((1, "In"), (2, "Out"));
        }

        /// <summary>
        /// Request types, by their RequestTypeId.
        /// </summary>
        public static List<LookupDto> GetRequestType()
        {
            return ToLookup(
                (2, "Permission Request"),
                (3, "Overtime Request"),
                (4, "Air Ticket Request"),
                (6, "Finger Print Request"),
                (7, "Resignation Request"),
                (9, "Loan Request"),
                (10, "Promotion Request"),
                (11, "Vacation Request"),
                (13, "Penalty Request"),
                (14, "New Employees Request"),
                (15, "Bonus Request"),
                (16, "Vehicle Request"),
                (19, "General Request"),
                (21, "Compensation For A Day Of Rest Request"),
                (25, "Transfer Request"),
                (26, "New Job Request"),
                (29, "Residence Request"),
                (30, "Financial Payment Request"),
                (31, "Financial Payment HR Request"),
                (42, "Change Employee Data Request"),
                (45, "Medical Insurance Request"),
                (47, "Medical Insurance Cancellation Request"),
                (49, "Back To Work Request"),
                (50, "Introduction Letter Request"),
                (60, "Contract Renewal Request"),
                (65, "Social Care Request"));
        }

        /// <summary>
        /// Installment types of a loan: fixed or decreasing.
        /// </summary>
        public static List<LookupDto> GetInstallmentTypes()
        {
            return ToLookup((1, "Fixed"), (2, "Decreasing"));
        }

        /// <summary>
        /// Which name is shown for a user.
        /// </summary>
        public static List<LookupDto> GetDisplayUserNameType()
        {
            return ToLookup((1, "User Name"), (2, "Employee Name"));
        }

        /// <summary>
        /// Effect of a salary band on the payment of the salary (SystemEffect 1 stops it).
        /// </summary>
        public static List<LookupDto> GetBandSystemEffect()
        {
            return ToLookup((0, "No Effect"), (1, "Stops Salary Payment"));
        }

        /// <summary>
        /// Ways to pay the amount of a custody.
        /// </summary>
        public static List<LookupDto> GetFinancialPaymentTypeRelatedLookup()
        {
            return ToLookup((1, "Cash"), (2, "Cheque"), (3, "Bank Transfer"));
        }

        /// <summary>
        /// Which cost center a payment is charged to.
        /// </summary>
        public static List<LookupDto> GetCostCenterRelated()
        {
            return ToLookup((1, "Employee Cost Center"), (2, "Other Cost Center"));
        }

        /// <summary>
        /// Whether a request is related to another request.
        /// </summary>
        public static List<LookupDto> GetRelatedRequest()
        {
            return ToLookup((1, "Related To A Request"), (2, "Not Related To A Request"));
        }

        /// <summary>
        /// The period over which the maximum count of requests is applied.
        /// </summary>
        public static List<LookupDto> GetMaxRequestCountType()
        {
            return ToLookup((1, "Per Year"), (2, "Per Month"), (3, "Per Service Period"));
        }

        /// <summary>
        /// Who a scholarship is for.
        /// </summary>
        public static List<LookupDto> GetScholarshipFor()
        {
            return ToLookup((1, "Employee"), (2, "Employee Family Member"));
        }

        /// <summary>
        /// What an overtime request depends on (the codes of OverTimeDependOnCodes).
        /// </summary>
        public static List<LookupDto> GetOvertimeDependOnType()
        {
            return ToLookup((0, "Not Dependent"), (1, "Vacation"), (2, "Permission"));
        }

        /// <summary>
        /// How an overtime or a day of rest is compensated: paid, or added to the vacation balance.
        /// </summary>
        public static List<LookupDto> GetAllowanceType()
        {
            return ToLookup((1, "Financial"), (2, "Vacation Balance"));
        }

        /// <summary>
        /// Languages of a business card.
        /// </summary>
        public static List<LookupDto> GetCardLanguage()
        {
            return ToLookup((1, "Arabic"), (2, "English"), (3, "Arabic And English"));
        }

        /// <summary>
        /// Status of a recruitment job: a new position or a replacement.
        /// </summary>
        public static List<LookupDto> GetRecJobStatus()
        {
            return ToLookup((1, "New Position"), (2, "Replacement"));
        }
    }
}
