/*
 * Pairs a country name with its dialing code; the code is serialized under the member name
 * DailingCode, spelled as it stands.
 */
using System;
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class NationInfo
    {
        [DataMember]
        public string DailingCode { get; set; }
        [DataMember]
        public string CountryName { get; set; }
    }
}
