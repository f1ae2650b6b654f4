/*
 * Describes one part as a data contract: codes for the part, its replacement, customer and
 * alternate codes, manufacturer and unit, stock status and class, availability, weight and
 * currency. Its pricing is nested as a PartPricing object.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PartsInfo
 {
  [DataMember]
  public string PartDescription;
  [DataMember] 
  public string PartCode;
  [DataMember] 
  public string PartGroup;
  [DataMember] 
  public string ABCClass;
  [DataMember] 
  public string StockStatus;
  [DataMember] 
  public string Replaced;
  [DataMember] 
  public string ReplacedPartCode;
  [DataMember] 
  public string CustomerPartCode;
   [DataMember] 
  public string AlternatePartCode;
  [DataMember] 
  public string ManufacturerCode;
  [DataMember] 
  public string ManufacturerDescription;
  [DataMember] 
  public string UnitCode;
  [DataMember] 
  public string UnitDescription;
  /// <summary>
  /// Price may be null if no pricing was filled in; because EmitDefaultValue is left at its
  /// default, it is then written as nil.
  /// </summary>
  [DataMember] 
  public PartPricing Price;
  [DataMember] 
  public double Availability;
  [DataMember] 
  public double Weight;
  [DataMember] 
  public string WeightUnit;
  [DataMember] 
  public string AlternatePartCount;
  [DataMember] 
  public string Currency;
  [DataMember] 
  public string Type;
  [DataMember] 
  public int TotalRecords;
 }
}
