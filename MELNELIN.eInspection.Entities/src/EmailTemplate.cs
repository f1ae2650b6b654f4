/*
 * Stores one e-mail template, found by a numeric id and a code, with its subject and body and a
 * record of who created and last changed it and when. The creator and the modifier each appear
 * twice (CreatedBy/CreatedByUser, ModifiedBy/ModifiedByUser), and the timestamps are strings.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class EmailTemplate
    {
        [DataMember]
        public int EmailTemplateId { get; set; }

        [DataMember]
        public string EmailTemplateCode { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string CreatedByUser { get; set; }

        [DataMember]
        public string CreatedOn { get; set; }

        [DataMember]
        public string ModifiedBy { get; set; }

        [DataMember]
        public string ModifiedByUser { get; set; }

        [DataMember]
        public string ModifiedOn { get; set; }
    }
}
