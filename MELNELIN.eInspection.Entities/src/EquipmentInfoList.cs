/*
 * Wraps an array of EquipmentInfo so a whole result set serializes as one object; the array may be
 * null or empty.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class EquipmentInfoList
    {
        [DataMember]
        public EquipmentInfo[] EquipmentInfo { get; set; }
    }
}
