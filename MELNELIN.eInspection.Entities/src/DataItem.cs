/*
 * A plain key/value pair of strings; nothing here requires keys to be unique or non-null when
 * items are gathered into a list.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class DataItem
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
