/*
 * Keeps the user-facing overtime messages as constants; those holding {0} are format strings whose
 * argument must be filled in before they are shown.
 */
namespace Models.Workflow.AdministrativeRequests.Resource
{
    public static class OverTimeRequestRes
    {
        public const string MsgEmpDontHaveVacationByTime = "The employee has no hourly vacation on the request's dates.";
        public const string MsgEmpDontHavePermissionsRequest = "The overtime request has no permission request.";
        // Followed by what is wrong with the employee's attendance.
        public const string MsgForEmployee = "Employee {0} ";
        public const string MsgOvertimeFinalFromTimeAttandanceNotVaild = "The employee's attendance has no time in and time out for the request's day.";
        public const string MsgActualMinuteValidation = "The actual overtime is less than the minimum overtime hours.";
        /// <summary>
        /// {0} is the maximum number of overtime hours allowed.
        /// </summary>
        public const string OverTimeRequired = "The overtime must not be more than {0} hours.";
        /// <summary>
        /// {0} is the number of hours in one shift.
        /// </summary>
        public const string OvertimeHoursShouldBeMoreThanOrEqualOverTimeShiftHours = "The overtime must be at least the {0} hours of a shift.";
    }
}
