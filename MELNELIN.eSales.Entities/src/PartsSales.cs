/*
 * Describes one parts sales order in a list: order number, office, optional order and delivery
 * dates, status, currency and record count, with money properties rounded on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PartsSales
 {
  private double _amount;
  private double _tax;
  private double _total;
  [DataMember] public string OrderNo;
  [DataMember] public string EquipmentOffice;
  [DataMember] public DateTime? OrderDate;
  [DataMember] public DateTime? DeliveryDate;
  [DataMember] public string Status;
  [DataMember] public double TotalRecords;
  [DataMember] public string Currency;
   /// <summary>
   /// Rounding happens only in the getter, so code inside this class that reads _amount sees the
   /// unrounded value.
   /// </summary>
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
 }
}
