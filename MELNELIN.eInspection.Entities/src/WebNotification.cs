/*
 * Carries one web notification: a BPID, title, body, icon, click action, status, date-time text
 * and two reference strings. Member names mix casing, and DataMember without a Name uses them
 * unchanged as serialized names.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class WebNotification
    {
        [DataMember]
        public string BPID { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Body { get; set; }
        [DataMember]
        public string icon { get; set; }
        [DataMember]
        public string click_action { get; set; }
        [DataMember]
        public string status { get; set; }
        [DataMember]
        public string datetime { get; set; }
        [DataMember]
        public string ref1 { get; set; }
        [DataMember]
        public string ref2 { get; set; }


    }
}
