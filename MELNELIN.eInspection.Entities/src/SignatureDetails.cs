/*
 * Holds one captured signature as strings: signer name, signature data, type and date, with the
 * date kept as text rather than a DateTime.
 */
using System;
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class SignatureDetails
    {

        [DataMember]
        public string SignerName { get; set; }

        [DataMember]
        public string SignatureData { get; set; }

        [DataMember]
        public string SignatureType { get; set; }

        [DataMember]
        public string SignatureDate { get; set; }

    }

}
