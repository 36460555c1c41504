namespace DAL.Workflow.Entities.Notifications
{
    // A push (FCM) token of a user's mobile device; a user may have several.
    public class SecurityUserMobileToken
    {
        public int SecurityUserMobileTokenCode { get; set; }
        public int SecurityUserCode { get; set; }
        public string FcmToken { get; set; }
    }
}
