/*
 * Holds notification targets for one activity and company: email To and CC addresses, an SMS
 * number and a country code. The addresses are single strings here, unlike the lists in MailInfo.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class Notification
    {
        [DataMember]
        public string Activity { get; set; }
        [DataMember]
        public string EmailAddressTo { get; set; }
        [DataMember]
        public string EmailAddressCC { get; set; }
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string SMSNumber { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
    }
}
