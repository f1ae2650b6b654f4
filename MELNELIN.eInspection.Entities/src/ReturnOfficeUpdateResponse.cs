/*
 * Returns the company number and contract details; without [DataContract] on the class,
 * DataContractSerializer ignores the [DataMember] marks and serializes all public members.
 */
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    public class ReturnOfficeUpdateResponse
    {
        [DataMember]
        [System.ComponentModel.DefaultValue("")]
        public string CompanyNo { get; set; }
        [DataMember]
        public RentalContractDetails RentalContractDetails { get; set; }
    }
}
