/*
 * Holds an SMS request: the message text, the recipients in the single string numbers, and a url,
 * all serialized under these lowercase names.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class RequestMessage
    {
        [DataMember]
        public string smsbody { get; set; }

        [DataMember]
        public string numbers { get; set; }

        [DataMember]
        public string url { get; set; }
    }
}
