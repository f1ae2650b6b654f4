/*
 * Pairs one string key with a list of string values; unlike DataItem, it has no [DataContract] or
 * [Serializable] attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    public class DataItemlist
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public List<string> Value { get; set; }
    }
}
