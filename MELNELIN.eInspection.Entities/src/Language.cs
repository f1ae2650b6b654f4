/*
 * Describes one selectable language by name, display name, id and code; LanguageId is a string, so
 * ids compare as text, not as numbers.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class Language
    {
        [DataMember]
        public string LanguageName { get; set; }

        [DataMember]
        public string LanguageId { get; set; }
        [DataMember]
        public string ShowLanguageName { get; set; }
        [DataMember]
        public string LanguageCode { get; set; }
    }
}
