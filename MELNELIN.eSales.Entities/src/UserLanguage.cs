/*
 * Data contract for one language option, with its code and description, an active flag, audit
 * fields stored as strings, and a separate ERP language code. It is marked Serializable as well as
 * DataContract, as UserInfo is.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [Serializable]
    [DataContract]
    public class UserLanguage
    {
        [DataMember]
        public string LanguageCode { get; set; }

        [DataMember]
        public string LanguageDesc { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string CreatedOn { get; set; }

        [DataMember]
        public string ModifiedBy { get; set; }

        [DataMember]
        public string ModifiedOn { get; set; }

        [DataMember]
        public string ERPLanguageCode { get; set; }
    }
}
