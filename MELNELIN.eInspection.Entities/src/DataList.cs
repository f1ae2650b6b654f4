/*
 * Holds one attribute as two strings, its type and its value; neither one is required or checked.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class DataList
    {
        [DataMember]
        public string AttributeType { get; set; }

        [DataMember]
        public string AttributeValue { get; set; }
    }
}
