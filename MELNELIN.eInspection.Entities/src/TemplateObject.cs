/*
 * Bundles a TemplateInfo with its HTML template string and a flag that restricts activity
 * submission, so they can be passed as one object.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [DataContract()]
    [Serializable]
    public class TemplateObject
    {
        [DataMember]
        public TemplateInfo TemplateInfo { get; set; }

        [DataMember]
        public string HTMLTemplate { get; set; }

        [DataMember]
        public bool IsActivitySubmissionRestricted { get; set; }
    }
}
