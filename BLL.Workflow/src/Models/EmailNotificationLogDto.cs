/*
 * A logged email: its code, the recipient, the subject and a SendDate that may be null.
 */
using System;

namespace Models.Workflow
{
    public class EmailNotificationLogDto
    {
        public int EmailNotificationLogCode { get; set; }
        public string EmailTo { get; set; }
        public string Subject { get; set; }
        public DateTime? SendDate { get; set; }
    }
}
