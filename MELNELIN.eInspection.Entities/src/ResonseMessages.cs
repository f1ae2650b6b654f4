/*
 * Holds one MessageStatus for each message with its receiver number, plus a URLMESSAGES string;
 * the list is null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ResonseMessages
    {
        [DataMember]
        public List<MessageStatus> messageStatus { get; set; }

        [DataMember]
        public string URLMESSAGES { get; set; }
    }

    [Serializable]
    [DataContract]
    public class MessageStatus
    {
        [DataMember]
        public string message { get; set; }
        [DataMember]
        public string receiverNumber { get; set; }
    }
}
