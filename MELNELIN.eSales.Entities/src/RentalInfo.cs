/*
 * Describes one rentable unit as a data contract: model, unavailability date lists, integer Daily,
 * Weekly and Monthly values with a rate type, customer and contract lists, offices, a status list
 * and a gross amount rounded to two decimals on read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class RentalInfo
 {
    [DataMember]
    public string UnitNumber;
    
    [DataMember]
    public string ModelCode;

    [DataMember]
    public string Description;

    [DataMember]
    public List<DateTime> UnAvailableFrom;

    [DataMember]
    public List<DateTime> UnAvailableTo;

    [DataMember]
    public int Daily;

    [DataMember]
    public int Weekly;

    [DataMember]
    public int Monthly;

    [DataMember]
    public string RateType;

    /// <summary>
    /// Configuration nests further RentalInfo objects, so a unit can carry a tree of sub-entries.
    /// Under the default serializer settings, a cycle in this tree cannot be serialized.
    /// </summary>
    [DataMember]
    public List<RentalInfo> Configuration;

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

    private double _grossamount;

    [DataMember]
    public double GrossAmount
    {
        set { _grossamount = value; }
        get { return Math.Round(_grossamount,2); }
    }

    [DataMember]
    public List<String> Status;  
 
 }
}
