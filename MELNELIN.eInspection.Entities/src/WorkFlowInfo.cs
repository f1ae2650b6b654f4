/*
 * Describes one activity in a form's workflow: its master id, the form id, the activity name, its
 * Sequence position, and flags for mandatory completion, desired activity and re-performing, plus
 * dealer code, IDMSession and audit fields kept as strings.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class WorkFlowInfo
    {
        [DataMember]
        public int WorkFlowMasterID { get; set; }
        [DataMember]
        public int FormMasterID { get; set; }
        [DataMember]
        public string ActivityName { get; set; }
        /// <summary>
        /// Sequence is a plain int; nothing here enforces uniqueness or a starting value.
        /// </summary>
        [DataMember]
        public int Sequence { get; set; }
        [DataMember]
        public bool IsCompletionMandatory { get; set; }
        [DataMember]
        public string DealerCode { get; set; }
        [DataMember]
        public string CreatedDate { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public string ModifiedDate { get; set; }
        [DataMember]
        public string ModifiedBy { get; set; }
        [DataMember]
        public bool IsDesiredActivity { get; set; }
        [DataMember]
        public bool AllowReperform { get; set; }
        [DataMember]
        public string IDMSession { get; set; }
    }
}
