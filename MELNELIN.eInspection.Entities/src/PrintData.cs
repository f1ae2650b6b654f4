/*
 * Gathers what a printed inspection sheet shows: logo, unit and model, branch, manufacturer, hour
 * readings, date and time, fuel, cleaning and damage text, signatures, service centre address and
 * rental contract. InspectionInfo carries it as PrintDataObject.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class PrintData
{
    [DataMember]
    public string Logo { get; set; }
    [DataMember]
    public string UnitNo { get; set; }
    [DataMember]
    public string Model { get; set; }
    [DataMember]
    public string Branch { get; set; }
    [DataMember]
    public string SerialNo { get; set; }
    [DataMember]
    public string Manufacturer { get; set; }
    /// <summary>
    /// Hours, ActualHours, Date and Time are strings rather than numbers or DateTime, so each
    /// stores whatever text is assigned to it.
    /// </summary>
    [DataMember]
    public string Hours { get; set; }
    [DataMember]
    public string ActualHours { get; set; }
    [DataMember]
    public string Date { get; set; }
    [DataMember]
    public string Time { get; set; }
    [DataMember]
    public string Attachment { get; set; }
    [DataMember]
    public string Fuel { get; set; }

    [DataMember]
    public string ExCleaning { get; set; }
    [DataMember]
    public string Damage { get; set; }
    /// <summary>
    /// The property has the same name as its element type, and the list stays null until assigned.
    /// </summary>
    [DataMember]
    public List<SignatureInfo> SignatureInfo { get; set; }
    [DataMember]
    public string ServiceCenterAddress { get; set; }
    [DataMember]
    public string RentalContractNo { get; set; }
}
}
