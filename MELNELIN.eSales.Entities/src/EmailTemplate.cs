/*
 * Stores one email template, with a code, subject and body, and records who created and last
 * modified it and when. Creation and modification times are strings, and both a CreatedBy and a
 * CreatedByUser value are kept, and the same pair is kept for the modifier.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    [Serializable()]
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
