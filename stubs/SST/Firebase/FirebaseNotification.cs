// Stand-in for the maker's shared library (SST.Firebase): instead of calling Firebase Cloud Messaging,
// it records each message in SentMessages and, when OutputFolder is set, as one JSON file per message.
using SST.Firebase.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace SST.Firebase
{
    public static class FirebaseNotification
    {
        private static readonly List<FirebaseNotificationModel> sentMessages = new List<FirebaseNotificationModel>();

        // Folder that receives a JSON file per message; none when null.
        public static string OutputFolder { get; set; }

        // The messages sent so far, oldest first.
        public static List<FirebaseNotificationModel> SentMessages
        {
            get
            {
                lock (sentMessages)
                    return new List<FirebaseNotificationModel>(sentMessages);
            }
        }

        public static void ClearSentMessages()
        {
            lock (sentMessages)
                sentMessages.Clear();
        }

        public static Task SendNotification(List<FirebaseNotificationModel> notifications)
        {
            lock (sentMessages)
            {
                foreach (var notification in notifications)
                {
                    sentMessages.Add(notification);
                    if (!string.IsNullOrEmpty(OutputFolder))
                    {
                        Directory.CreateDirectory(OutputFolder);
                        var file = Path.Combine(OutputFolder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".json");
                        File.WriteAllText(file, JsonSerializer.Serialize(notification, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
                    }
                }
            }
            return Task.CompletedTask;
        }
    }
}
