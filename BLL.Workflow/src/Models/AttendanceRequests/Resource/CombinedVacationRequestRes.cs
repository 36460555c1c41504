/*
 * Keeps the combined vacation request's validation messages as constants; messages holding {0} or
 * {1} are format strings that need their arguments before they are shown, and EmployeeCodeLabel is
 * a label rather than a message.
 */
namespace Models.Workflow.AttendanceRequests.Resource
{
    public static class CombinedVacationRequestRes
    {
        public const string EmployeeCodeLabel = "Employee code";
        public const string MsgCantOverlappingVacation = "The parts of the request overlap";
        public const string MsgEmployeeHaveOverlappedRequests = "The employee has another vacation request in this period";
        public const string MsgEmployeeHaveOverlappedLeaveTransaction = "The employee has a recorded leave in this period";
        public const string MsgCanNotAddMultyVacationTypeWithDifferentMonths = "The parts of a request with vacation times must be in the same month";
        public const string ReplacementHaveRequest = "The replacement employee has a vacation request in this period.";
        public const string ReplacementHaveVacation = "The replacement employee has a recorded leave in this period.";
        /// <summary>
        /// {0} is the vacation type.
        /// </summary>
        public const string MsgVacationCountMoreMaxDaysPerYear = "The days of vacation {0} would exceed its yearly maximum";
        /// <summary>
        /// {0} is the vacation type and {1} the monthly maximum in days.
        /// </summary>
        public const string MsgVacationCountMoreMaxDaysPerMonth = "The days of vacation {0} would exceed its monthly maximum of {1} days";
        /// <summary>
        /// {0} is the number of service months the vacation requires.
        /// </summary>
        public const string MsgHiringFromMonthsNotValid = "This vacation needs {0} months of service";
        /// <summary>
        /// {0} is the gender the vacation is limited to.
        /// </summary>
        public const string MsgVacationForGenderType = "This vacation is for {0} employees only";
        // The repeat rule: the count, or the rule's name when only one argument is given.
        public const string MsgRepeatVacationTypeNotValid = "This vacation cannot be taken again; its repeat limit is {0}";
        /// <summary>
        /// {0} is the longest a single request may be, in days.
        /// </summary>
        public const string MsgMaximumNumberOfDaysNotValid = "A request of this vacation may not exceed {0} days";
        /// <summary>
        /// {0} is the least number of days the request must come before the vacation.
        /// </summary>
        public const string MsgVacationDateShouldBeBeforDays = "This vacation must be requested at least {0} days ahead.";
        /// <summary>
        /// {0} is the vacation type and {1} the remaining balance in days.
        /// </summary>
        public const string MsgVacationMoreThanBalance = "The days of vacation {0} exceed the balance of {1} days";
        public const string MsgCompensationDateNotValid = "The compensated rest day must be before the vacation";
        public const string MsgCompensationDateUsed = "The compensated rest day is already used by another request";
        public const string MsgFromDateAfterToDate = "A part of the request ends before it starts";
        public const string MsgRequestNotFound = "The vacation request was not found.";
        public const string MsgCantEditRequestHaveAction = "The vacation request cannot be changed after a decision on it.";
        public const string MsgReplacementUserNotFound = "The replacement employee has no active user.";
    }
}
