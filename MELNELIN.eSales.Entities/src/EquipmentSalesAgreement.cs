/*
 * Plain data contract for a unit under a sales agreement: identity, model and serial, meter
 * reading and type, physical status and counts.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class EquipmentSalesAgreement
 {
  [DataMember] public string UnitNo;
  [DataMember] public string EquipmentType;
  [DataMember] public string Model;
  [DataMember] public string Description;
  [DataMember] public string SerialNo;
  [DataMember] public double TotalMeterReading;
  [DataMember] public string MeterType;
  [DataMember] public string MeterSequence;
  [DataMember] public string PhysicalStatus;
  [DataMember] public double TotalRecords;
  [DataMember] public int TotalServiceOrder;
  /// <summary>
  /// ModelYear and FinalDeliveryDate are nullable, so an absent value serializes as nil rather than
  /// as zero or DateTime.MinValue.
  /// </summary>
  [DataMember] public int? ModelYear;
  [DataMember] public DateTime? FinalDeliveryDate;
 }
}
