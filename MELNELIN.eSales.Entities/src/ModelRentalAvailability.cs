/*
 * Reports the rental availability of one unit as a data contract: model, manufacturer and offices,
 * plus lists of unavailable start and end dates, customers, customer codes and rental contract
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class ModelRentalAvailability
 {
    [DataMember]
    public string UnitNumber;
    
    [DataMember]
    public string ModelCode;

    [DataMember]
    public string ModelDescription;

    /// <summary>
    /// The class keeps no rule tying these lists together. Any pairing by index depends on whoever
    /// fills them.
    /// </summary>
    [DataMember]
    public List<DateTime> UnavailableStartDate;

    [DataMember]
    public List<DateTime> UnavailableEndDate;

    [DataMember]
    public List<String> Customer;

    [DataMember]
    public List<string> CustomerCode;

    [DataMember]
    public List<String> RentalContractNo;

    [DataMember]
    public string Manufacturer;

    [DataMember]
    public string CurrentEquipmentOffice;

    [DataMember]
    public string OwnerEquipmentOffice;

    [DataMember]
    public string TotalRecords;
 }
}
