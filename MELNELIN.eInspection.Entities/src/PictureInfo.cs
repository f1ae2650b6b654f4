/*
 * Describes one stored photo: id, URL, name, caption, the question it answers and that question's
 * id, a document id, dimensions, file type and a sales flag.
 */
using System;
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class PictureInfo
    {
        [DataMember]
        public string PhotoID { get; set; }
        [DataMember]
        public string PhotoURL { get; set; }
        [DataMember]
        public string PhotoName { get; set; }
        [DataMember]
        public string PhotoCaption { get; set; }
        [DataMember]
        public string PhotoQuestion { get; set; }
        [DataMember]
        public string PhotoQuestionID { get; set; }
        [DataMember]
        public string eToolsDocumentID { get; set; }
        /// <summary>
        /// Height and Width are strings, so any numeric use needs parsing, and a value never
        /// supplied stays null.
        /// </summary>
        [DataMember]
        public string Height { get; set; }
        [DataMember]
        public string Width { get; set; }
        [DataMember]
        public string FileType { get; set; }
        [DataMember]
        public bool IsSales { get; set; }
    }
}
