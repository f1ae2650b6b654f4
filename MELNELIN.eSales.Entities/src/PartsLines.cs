/*
 * One part line of an order as a data contract: part number, integer quantity, unit, status,
 * position and sequence, with amount, tax and total rounded to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PartsLines
 {
  private double _amount;
  private double _tax;
  private double _total;
  [DataMember] public string PartNo;
  /// <summary>
  /// Quantity is an int, so fractional quantities cannot be carried here.
  /// </summary>
  [DataMember] public int Quantity;
   [DataMember] public double Amount
  {
    set { _amount = value; }
    get { return Math.Round(_amount,2); }
  }
  [DataMember] public double Tax
  {
    set { _tax = value; }
    get { return Math.Round(_tax,2); }
  }
  [DataMember] public double Total
  {
    set { _total = value; }
    get { return Math.Round(_total,2); }
  }
  [DataMember] public string Unit;
  [DataMember] public string LineStatus;
  [DataMember] public double TotalRecords;
  [DataMember] public string PositionNo;
  [DataMember] public string SequenceNo;
 }
}
