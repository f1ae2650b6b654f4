/*
 * Groups an ordered list of FieldInfo questions under a section name and numeric id, forming one
 * level of a TemplateInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class SectionInfo
    {
        [DataMember]
        public string SectionName { get; set; }
        [DataMember]
        public int SectionId { get; set; }
        [DataMember]
        public List<FieldInfo> FieldInfo { get; set; }
    }
}
