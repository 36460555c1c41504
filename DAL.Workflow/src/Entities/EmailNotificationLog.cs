/*
 * Entity with an integer key, the recipient address, the subject and an optional send time.
 */
using System;

namespace DAL.Workflow.Entities
{
    // A notification mail the workflow sent.
    public class EmailNotificationLog
    {
        public int EmailNotificationLogCode { get; set; }
        public string EmailTo { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no send date.
        /// </summary>
        public DateTime? SendDate { get; set; }
    }
}
