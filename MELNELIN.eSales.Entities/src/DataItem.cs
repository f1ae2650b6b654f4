/*
 * Three small serializable pair types: a key/value item, an attribute type/value item, and a
 * search condition that adds an operator and a logical type.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    [Serializable()]
    public class DataItem
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
    [DataContract]
    [Serializable()]
    public class DataList
    {
        [DataMember]
        public string AttributeType { get; set; }
        [DataMember]
        public string AttributeValue { get; set; }
    }


    [DataContract]
    [Serializable()]
    public class SearchDataItem
    {
        [DataMember]
        public string key { get; set; }
        [DataMember]
        public string value { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword operator serve as the property name; the data member is
        /// named operator.
        /// </summary>
        [DataMember]
        public string @operator { get; set; }
        [DataMember]
        public string LogicalType { get; set; }

    }
}
