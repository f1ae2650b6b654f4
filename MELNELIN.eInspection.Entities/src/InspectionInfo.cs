/*
 * Carries one inspection record between layers as a data contract. It holds unit identity,
 * activity, audit stamps, service order and rental references, and the print data for that
 * inspection in a nested PrintData. Every property is marked [DataMember], so
 * DataContractSerializer writes each one under its own name, and [Serializable] also admits
 * runtime serializers.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class InspectionInfo
    {
        #region Properties
        [DataMember]
        public string BaseUnitno { get; set; }
        [DataMember]
        public string UnitNo { get; set; }
        [DataMember]
        public string SerialNo { get; set; }
        [DataMember]
        public string Model { get; set; }
        [DataMember]
        public string ActivityName { get; set; }
        /// <summary>
        /// Not nullable, so a record whose date was never set carries DateTime.MinValue rather than
        /// null.
        /// </summary>
        [DataMember]
        public DateTime CreatedDate { get; set; }
        [DataMember]
        public DateTime ModifiedDate { get; set; }
        [DataMember]
        public string Createdby { get; set; }
        /// <summary>
        /// Held as an int here, while ResponseLines keeps ResponseLinesID as a string, so code
        /// moving the value between the two has to convert it.
        /// </summary>
        [DataMember]
        public int ResponseLinesID { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public string ServiceCenter { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Filename { get; set; }
        [DataMember]
        public string Company { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string ServiceOrderNo { get; set; }
        [DataMember]
        public string ServiceOrderStatus { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedDate, so a missing service order date stays null.
        /// </summary>
        [DataMember]
        public DateTime? SOCreatedOn { get; set; }
        [DataMember]
        public PrintData PrintDataObject { get; set; }
        [DataMember]
        public string InspectionCode { get; set; }
        [DataMember]
        public string RentalContractNo { get; set; }
        [DataMember]
        public string RentalPositionNo { get; set; }
        [DataMember]
        public string ProductCategory { get; set; }
        #endregion
    }
}
