/*
 * Describes one printer by name, id, platform and dealer code, with an IsActive flag that is false
 * when not set.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class PrinterConfig
    {
        [DataMember]
        public string PrinterName { get; set; }
        [DataMember]
        public string PrinterId { get; set; }
        [DataMember]
        public string Platform { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public string DealerCode { get; set; }
    }
}
