/*
 * Bundles a mail's subject, body and recipient lists; MailTo and MailCC start null, so a sender
 * must assign a list before adding addresses or iterating over them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class MailInfo
    {
        [DataMember]
        public string MailSubject { get; set; }
        [DataMember]
        public string MailBody { get; set; }
        [DataMember]
        public List<string> MailCC { get; set; }
        [DataMember]
        public List<string> MailTo { get; set; }
    }
}
