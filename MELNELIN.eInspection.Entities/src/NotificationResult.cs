/*
 * Reports whether a notification was sent, with a message and the employee number it concerns;
 * isnotified is false unless it is set.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class NotificationResult
    {
        [DataMember]
        public bool isnotified { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string EmployeeNo { get; set; }
    }
}
