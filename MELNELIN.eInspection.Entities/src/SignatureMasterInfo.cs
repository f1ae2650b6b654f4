/*
 * Configures a signature slot for a form, identified by form id and name and by dealer code, with
 * display type and name and mandatory and active flags. FormMasterID is a string here but an int
 * in WorkFlowInfo, so matching the two needs a conversion.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class SignatureMasterInfo
    {

        [DataMember]
        public string SignatureMasterID { get; set; }

        [DataMember]
        public string SignatureName { get; set; }

        [DataMember]
        public string FormMasterID { get; set; }

        [DataMember]
        public bool IsMandatory { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string DealerCode { get; set; }

        [DataMember]
        public string DisplayType { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string FormMasterName { get; set; }
    }
}
