/*
 * Describes one caught exception as data-contract strings: an error id, the exception's message,
 * stack trace, source, target site and type, the signed-in user, referrer form data and a standard
 * message. ExceptionSource and Source are two distinct members, so setting one leaves the other
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ExceptionInfo
    {
        [DataMember]
        public string ErrorID { get; set; }

        [DataMember]
        public string ExceptionMessage { get; set; }

        [DataMember]
        public string ExceptionStackTrace { get; set; }

        [DataMember]
        public string ExceptionSource { get; set; }

        [DataMember]
        public string ExceptionTargetSite { get; set; }

        [DataMember]
        public string LoggedInUser { get; set; }

        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string ReferrerFormData { get; set; }

        [DataMember]
        public string StandardMessage { get; set; }

        [DataMember]
        public string Source { get; set; }
    }
}
