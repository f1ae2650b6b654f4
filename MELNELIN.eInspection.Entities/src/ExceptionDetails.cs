/*
 * Holds one logged exception: its message, code, friendly text, source, stack trace, type and
 * severity, plus context such as device, customer, environment, application, user, company and
 * service centre. It has no serialization attributes; CreatedDate is a DateTime and LogID and
 * Severity are ints, which default to DateTime.MinValue and 0 when unset.
 */
using System;

namespace MELNELIN.eInspection.Entities
{
    public class ExceptionDetails
    {
        public int LogID { get; set; }

        public string ErrorMessage { get; set; }

        public string ErrorCode { get; set; }

        public string FriendlyMessage { get; set; }

        public string ExceptionSource { get; set; }

        public string StackTrace { get; set; }

        public DateTime CreatedDate { get; set; }

        public string ExceptionType{ get; set; }

        public string Device { get; set; }	

        public string CustomerName { get; set; }

        public string Environment { get; set; }	

        public string ApplicationName { get; set; }

        public string ApplicationUserName { get; set; }

        public string Company { get; set; }

        public string ServiceCenter { get; set; }

        public string MessagePayload { get; set; }

        public int Severity { get; set; }

        public string OtherDetails { get; set; }
    }
}
