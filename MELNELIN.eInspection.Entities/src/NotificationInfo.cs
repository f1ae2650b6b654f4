/*
 * Describes one queued notification message: recipients, subject and body, sender, attachments,
 * scheduling, priority, status, delivery dates and retry count. Unlike most types here it has no
 * [DataContract], so DataContractSerializer would take all of its public properties as members.
 */
using System;
using System.Collections.Generic;

namespace MELNELIN.eInspection.Entities
{
    public class NotificationInfo
    {
        #region Properties
        public int NotificationId { get; set; }
        public string NotificationType { get; set; }
        public string Vendor { get; set; }
        /// <summary>
        /// To, CCTo and Attachments start null, so each must be assigned before items are added to
        /// it.
        /// </summary>
        public List<string> To { get; set; }
        public List<string> CCTo { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string EmailFrom { get; set; }
        public List<string> Attachments { get; set; }
        public bool IsBodyHtml { get; set; }
        public string NotificationTrigger { get; set; }
        public DateTime? ScheduleDateTime { get; set; }
        public string ProductNotificationUniqueId { get; set; }
        public int ModuleId { get; set; }
        public int Priority { get; set; }
        public string Status { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public DateTime? SentDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public int RetryCount { get; set; }
        #endregion
    }
}
