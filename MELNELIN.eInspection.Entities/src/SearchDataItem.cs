/*
 * Expresses one search condition as key, value, operator and logical-type strings; the @ prefix
 * lets the C# keyword operator serve as a property name, and it serializes as operator.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class SearchDataItem
    {
        [DataMember]
        public string key { get; set; }

        [DataMember]
        public string value { get; set; }

        [DataMember]
        public string @operator { get; set; }

        [DataMember]
        public string LogicalType { get; set; }
    }
}
