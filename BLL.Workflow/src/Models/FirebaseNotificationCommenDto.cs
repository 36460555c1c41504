using System;
using System.Collections.Generic;

namespace Models.Workflow
{
    // A push notification about a request step, before it is sent to its users.
    public class FirebaseNotificationCommenDto
    {
        public List<int> UserIdz { get; set; }
        // The user whose turn comes next, 0 when none.
        public int NextUserId { get; set; }
        // The user who created the request.
        public int AddBy { get; set; }
        public int? EmployeeCode { get; set; }
        public int? CurrentUserCode { get; set; }
        public int RequestType { get; set; }
        public int? TrackCode { get; set; }
        public DateTime? RequestDate { get; set; }
        public int NotificationTemplateCode { get; set; }
        public string SignatureLink { get; set; }
        public List<EmployeeDto> MailingList { get; set; }
        // Users reached through the track's after-track user types.
        public List<int> UsersNotifAfterTrack { get; set; }
        public MobileNotificationTemplateDto MobileNotificationTemplate { get; set; }
        public MobileNotificationTemplateDto MobileNotificationTemplateAfterTrack { get; set; }
        public FirebaseRequestDataDto FirebaseRequestDataDto { get; set; }
    }
}
