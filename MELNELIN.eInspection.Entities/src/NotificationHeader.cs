/*
 * Holds the visible part of a push notification, which PushNotification nests as notification;
 * click_action keeps its underscore as the serialized member name.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]

    public class NotificationHeader
    {
        [DataMember]
        public string title { get; set; }
        [DataMember]
        public string body { get; set; } 
        [DataMember]
        public string sound { get; set; }
        [DataMember]
        public string click_action { get; set; }
    }
}
