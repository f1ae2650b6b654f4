/*
 * Describes one inspection response line as public fields: unit identity, activity, equipment and
 * workflow, company, customer, rental contract and position, creation and change times, and
 * several flags.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ResponseLines
    {
        
        /// <summary>
        /// A string here, while InspectionInfo holds ResponseLinesID as an int.
        /// </summary>
        [DataMember]
        public string ResponseLinesID;
        [DataMember]
        public string UnitNo;
        [DataMember]
        public string SerialNo;
        [DataMember]
        public string Model;
        [DataMember]
        public string Activity;
        [DataMember]
        public string EquipmentType;
        [DataMember]
        public string Company;
        [DataMember]
        public string ParentUnit;
        [DataMember]
        public string WorkFlowID;
        [DataMember]
        public string ProductCategory;
        [DataMember]
        public bool EquipmentFound;
        /// <summary>
        /// CreatedOn and ModifiedOn are not nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreatedOn;
        [DataMember]
        public DateTime ModifiedOn;
        [DataMember]
        public string ActivityFullName;
        [DataMember]
        public string CustomerCode;
        /// <summary>
        /// EquipmentFound, IsActivitySubmissionRestricted and IsMandatefieldsfilled are false when
        /// not set, while RentReady is kept as text.
        /// </summary>
        [DataMember]
        public bool IsActivitySubmissionRestricted;
        [DataMember]
        public string ServiceCenter;
        [DataMember]
        public string RentalContractNo;
        [DataMember]
        public string RentalPositionNo;
        [DataMember]
        public string RentReady;
        [DataMember]
        public bool IsMandatefieldsfilled;
    }
}
