/*
 * One unit on a rental contract as a data contract: unit, description, type, model, serial, office
 * and contract number, with duration and rental rate rounded to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class RentalContracts
 {
  private double _duration;
  private double _rentalrate;
  [DataMember] public string UnitNo;
  [DataMember] public string Description;
  [DataMember] public string EquipmentType;
  [DataMember] public string Model;
  [DataMember] public string SerialNo;
  [DataMember] public string RentalOffice;
  [DataMember] public string RentalContract;
  /// <summary>
  /// Duration is a double, so fractional periods survive, limited only by the two-decimal rounding.
  /// </summary>
  [DataMember] public double Duration
  {
   set { _duration = value; }
   get { return Math.Round(_duration,2); }
  }
  [DataMember] public double RentalRate
  {
   set { _rentalrate = value; }
   get { return Math.Round(_rentalrate,2); }
  }
  [DataMember] public double TotalRecords;
 }
}
