/*
 * English validation messages, kept as constants. Three of them contain the composite-format
 * placeholders {0} and {1}, so they need string.Format with matching arguments.
 * MsgOvertimeAttandanceNotVaild starts in lower case and ends without a period, so it reads as the
 * middle of a sentence with other text around it.
 */
namespace Models.Workflow.Resource
{
    public static class ValidationMessageRes
    {
        public const string MsgCallTechnicalSupport = "Please contact technical support.";
        public const string MsgMobileAppNeedUpdate = "A new version of the mobile app is available. Please update it.";
        public const string MsgRequestDateNotValid = "The request date is outside the allowed period.";
        public const string MsgRequestNotExist = "The request does not exist.";
        public const string MsgOvertimeAttandanceNotVaild = "worked fewer hours than the shift, so no overtime is due on";
        public const string MsgEmployeeHavePendingRequests = "The employee has a pending request of this type.";
        public const string MsgEmployeeHaveOverlappedRequests = "The employee has another request of this type on this date.";
        /// <summary>
        /// {0} is the track step for which no user was found.
        /// </summary>
        public const string MsgEmployeeInTrackNotFound = "No user was found for the track step {0}.";
        /// <summary>
        /// {0} is the user and {1} is the track step.
        /// </summary>
        public const string MsgUserNotActive = "The user {0} of the track step {1} is not active.";
        /// <summary>
        /// {0} is the delegated user and {1} is the track step.
        /// </summary>
        public const string MsgUserDelegatorNotActive = "The user {0}, delegated for the track step {1}, is not active.";
    }
}
