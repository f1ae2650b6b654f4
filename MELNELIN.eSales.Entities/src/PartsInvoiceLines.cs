/*
 * One item line of a parts invoice as a data contract. ItemTax, ItemPrice and ItemQuantity stay
 * unrounded, while ItemAmount, ItemECAmount and ItemTotal round to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PartsInvoiceLines
 {
  private double _itemamount;
  private double _itemecamount;
  private double _total;
  [DataMember] public string ItemCode;
  [DataMember] public double ItemQuantity;
   [DataMember] public double ItemTax;
  [DataMember] public double ItemPrice;
  [DataMember] public double TotalRecords;
  [DataMember] public double ItemAmount
  {
   set { _itemamount = value; }
   get { return Math.Round(_itemamount,2); }
  }
  [DataMember] public double ItemECAmount
  {
   set { _itemecamount = value; }
   get { return Math.Round(_itemecamount,2); }
  }
  /// <summary>
  /// ItemTotal keeps its own field and is not computed from the other figures.
  /// </summary>
  [DataMember] public double ItemTotal
  {
   set { _total = value; }
   get { return Math.Round(_total,2); }
  }
 }
}
