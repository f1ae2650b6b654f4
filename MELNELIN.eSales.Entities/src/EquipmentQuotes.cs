/*
 * Holds one equipment quotation row: quote and office identifiers, customer, optional quote and
 * expiry dates, and amount, tax and total that round to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class EquipmentQuotes
 {
  private double _amount;
  private double _tax;
  private double _total;
  [DataMember] public string QuoteNo;
  [DataMember] public string EquipmentOffice;
  [DataMember] public string CustomerCode;
  [DataMember] public string CustomerName;
  [DataMember] public DateTime? QuotationDate;
  [DataMember] public DateTime? QuotationExpiryDate;
   /// <summary>
   /// Math.Round rounds midpoints to the even digit, so a stored 0.125 reads as 0.12, not 0.13.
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
  [DataMember] public string Currency;
   [DataMember] public string LinkedOrder;
   [DataMember] public double TotalRecords;
 }
}
