/*
 * Describes a stored signature by id, URL, type, name and creation date, with SignatureBase64
 * carrying content as Base64 text; every member is a string, the date included.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class SignatureInfo
    {
        [DataMember]
        public string SignatureID { get; set; }

        [DataMember]
        public string SignatureURL { get; set; }

        [DataMember]
        public string SignatureType { get; set; }

        [DataMember]
        public string SignatureName { get; set; }

        [DataMember]
        public string CreatedDate { get; set; }

        [DataMember]
        public string SignatureBase64 { get; set; }
    }
}
