/*
 * Carries the number, status and message of one service order. CompletedOn and SOCreatedOn are
 * nullable, so either date can be absent rather than holding a default DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ServiceOrderDetails
    {
        [DataMember]
        public string ServiceOrderNumber { get; set; }
        [DataMember]
        public DateTime? CompletedOn { get; set; }
        [DataMember]
        public string ResponseLinesID { get; set; }
        [DataMember]
        public string ServiceOrderStatus { get; set; }
        [DataMember]
        public string ServiceorderMessage { get; set; }
        [DataMember]
        public DateTime? SOCreatedOn { get; set; }
    }
}
