/*
 * Holds mail server settings as public fields, each serialized as a data member; SMTPPort and
 * SMTPSSLEnabled are strings, so a port number or SSL flag must be parsed from text before use.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class MailCredentials
    {
        [DataMember]
        public string Server;
        [DataMember]
        public string Username;
       [DataMember]
        public string Password;
        [DataMember]
        public string SMTPPort;
        [DataMember]
        public string SMTPSSLEnabled;

    }
}
