/*
 * Captures one error as strings: an id, the exception message, stack trace, source, target site
 * and type, the logged-in user, referrer form data, a standard message and a source. Because every
 * member is text, the exception object itself is not kept, and Source is separate from
 * ExceptionSource.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    [Serializable()]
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
