/*
 * Describes one configuration item of a unit by unit and serial numbers, description, comment and
 * RFID tag; IsMissing is the only boolean and stays false when a payload omits it.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ConfigurationInfo
    {
        [DataMember]
        public string UnitNo { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsMissing { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string RFIDTagNumber { get; set; }
    }
}
