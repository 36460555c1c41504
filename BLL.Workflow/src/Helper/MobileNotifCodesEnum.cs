/*
 * Overtime final sign-off push notification kinds, numbered 201 to 205; 201 to 203 share their
 * numbers with the overtime mail kinds of MailTemplateCodesEnum.
 */
namespace BLL.Workflow.Helper
{
    // Kinds of push notifications (NotificationTypeCode of MobileNotificationTemplate).
    public enum MobileNotifCodesEnum
    {
        OverTimeRequestFinalSigNotif = 201,
        OverTimeRequestFinalSigApprovedNotif = 202,
        OverTimeRequestFinalSigRefusedNotif = 203,
        OverTimeRequestFinalApprovedNotifAfterTrack = 204,
        OverTimeRequestFinalRefusedNotifAfterTrack = 205
    }
}
