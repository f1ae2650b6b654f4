/*
 * Pairs a part code and description with an alternate part code, plus the manufacturer code and
 * description and a type, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class AlternatePartsInfo
    {
        [DataMember]
        public string PartCode;
        [DataMember]
        public string PartDescription;
        [DataMember]
        public string AlternatePartCode;
        [DataMember]
        public string ManufacturerCode;
        [DataMember]
        public string ManufacturerDescription;
        [DataMember]
        public string Type;
        /// <summary>
        /// Stored as an int rather than a bool, and zero when not set.
        /// </summary>
        [DataMember]
        public int DisplayDetail;

        

    }
}
