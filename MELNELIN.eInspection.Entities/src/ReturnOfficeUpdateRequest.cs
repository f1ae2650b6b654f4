/*
 * Shapes a return office update for a rental contract line: a company number plus one
 * RentalContractDetails holding the contract, unit, set, position, return office, sequence, status
 * and error message, all as strings. ReturnOfficeUpdateResponse uses the same
 * RentalContractDetails, so one shape goes out and comes back.
 */
using System;
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ReturnOfficeUpdateRequest
    {
        /// <summary>
        /// DefaultValue("") only records metadata for tools and serializers that read it; it does
        /// not initialize the property, which still starts as null.
        /// </summary>
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string CompanyNo { get; set; }
        [DataMember]
        public RentalContractDetails RentalContractDetails { get; set; }
    }
    [Serializable]
    [DataContract]
    public class RentalContractDetails
    {
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string RentalContract { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string UnitNo { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string Set { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string Position { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string ReturnOffice { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string SeqNo { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string Status { get; set; }
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string ErrorMessage { get; set; }
    }

}
