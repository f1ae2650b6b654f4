/*
 * Records, for one activity and authorized person, whether mail and SMS notifications are allowed,
 * plus a visibility flag; each bool is false when not set.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
  public  class NotificationAuthorization
    {
        [DataMember]
        public bool IsAllowToGetMail { get; set; }
        [DataMember]
        public bool IsAllowToGetSMS { get; set; }
        [DataMember]
        public string Activity { get; set; }
        [DataMember]
        public string AuthorizedPerson { get; set; }
        [DataMember]
        public bool Visibility { get; set; }
    }
}
