/*
 * Composes a push message from a NotificationHeader, a NotificationData payload, a target and a
 * priority, serialized under the lowercase names notification, data, to and priority.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class PushNotification
    {
        [DataMember]
        public NotificationHeader notification { get; set; }
        [DataMember]
        public NotificationData data { get; set; }
        [DataMember]
        public string to { get; set; }
        [DataMember]
        public string priority { get; set; }
    }
}
