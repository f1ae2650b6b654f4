/*
 * Top of the form template graph: a template with an id, a name and a form id and name, holding a
 * list of SectionInfo, each of which holds FieldInfo questions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class TemplateInfo
    {
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public int TemplateID { get; set; }
        [DataMember]
        public string TemplateFormID { get; set; }
        [DataMember]
        public List<SectionInfo> SectionInfo { get; set; }

        [DataMember]
        public string TemplateFormName { get; set; }
    }
}
