// Stand-in for the maker's shared library (SST.Firebase.Models): one push message for one user's devices.
using System.Collections.Generic;

namespace SST.Firebase.Models
{
    public class FirebaseNotificationModel
    {
        // The user's device (FCM) tokens.
        public List<string> UserFcmTokenLst { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        // Request data, as JSON, that the app opens the request with.
        public string MoreDataJson { get; set; }
        public int Status { get; set; }
    }
}
