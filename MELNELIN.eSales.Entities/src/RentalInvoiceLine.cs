/*
 * One rental line of an invoice as a data contract: unit, description, quantity, rental start and
 * end dates, and your price, amount, tax and total, each rounded to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class RentalInvoiceLine
 {
  private double _amount;
  private double _yourprice;
  private double _tax;
  private double _total;
  [DataMember] public string UnitNo;
  [DataMember] public string Description;
  [DataMember] public double Quantity;
  /// <summary>
  /// These dates are not nullable, so a line that is never given a date serializes
  /// DateTime.MinValue.
  /// </summary>
  [DataMember] public DateTime RentalStartDate;
  [DataMember] public DateTime RentalEndDate;
  [DataMember] public double TotalRecords;
  [DataMember] public double YourPrice
  {
   set { _yourprice = value; }
   get { return Math.Round(_yourprice,2); }
  }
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
