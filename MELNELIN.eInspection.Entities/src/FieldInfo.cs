/*
 * Describes one form question and its answer state, marked both as a data contract and as
 * Serializable. A FieldInfo sits in SectionInfo.FieldInfo, which sits in TemplateInfo, so a whole
 * template travels as one object graph. AdditionalAnswers holds further FieldInfo instances, so
 * the type is recursive and a serializer walks that list to any depth. No list is initialised
 * here, so every list member stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class FieldInfo
    {
        [DataMember]
        public string FieldId { get; set; }
        [DataMember]
        public string FieldName { get; set; }
        [DataMember]
        public string FieldType { get; set; }
        [DataMember]
        public string QuestionCategory { get; set; }
        [DataMember]
        public string QuestionText { get; set; }
        [DataMember]
        public string AnswerCategory { get; set; }
        [DataMember]
        public string AnswerType { get; set; }
        [DataMember]
        public List<DataItem> AnswerText { get; set; }
        [DataMember]
        public List<string> SelectedOption { get; set; }

        [DataMember]
        public bool IsMandatory { get; set; }
        [DataMember]
        public bool IsReadonly { get; set; }
        [DataMember]
        public string DataSource { get; set; }
        [DataMember]
        public List<DataItem> Options { get; set; }
        [DataMember]
        public int QuestionMasterID { get; set; }
        [DataMember]
        public int AnswerMasterID { get; set; }
        [DataMember]
        public bool AllowComment { get; set; }
        [DataMember]
        public bool AllowPhoto { get; set; }
        [DataMember]
        public List<string> MandateCommentOn { get; set; }
        [DataMember]
        public List<string> MandatePhotoOn { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public string SelectedOptionType { get; set; }
        [DataMember]
        public List<ConfigurationInfo> UDSelectedOptionValue { get; set; }
        [DataMember]
        public string UDSelectedOption { get; set; }
        [DataMember]
        public List<FieldInfo> AdditionalAnswers { get; set; }
        [DataMember]
        public string ColumnMapper { get; set; }

        /// <summary>
        /// IsBasicAnswer is a public field, not a property, and its true initialiser runs only when
        /// the constructor runs. DataContractSerializer creates instances without calling
        /// constructors, so a deserialized object whose payload omits this member ends up false,
        /// not true.
        /// </summary>
        [DataMember]
        public bool IsBasicAnswer = true;

        [DataMember]
        public bool IsAlwaysExpanded { get; set; }

        [DataMember]
        public bool IsPrint { get; set; }

        [DataMember]
        public string ValidationType { get; set; }

        [DataMember]
        public string MapId { get; set; }

        [DataMember]
        public List<string> MandateAnswerOn { get; set; }

        [DataMember]
        public string AnswerCategoryMasterID { get; set; }
    }
}
