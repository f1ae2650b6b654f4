/*
 * A key/value pair as a data contract; Key and Value are public fields rather than properties, and
 * both serialize.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ServiceCenter
    {
        /// <summary>
        /// Key
        /// </summary>
        [DataMember]
        public string Key;
        /// <summary>
        /// Value
        /// </summary>
        [DataMember]
        public string Value;
    }
}
