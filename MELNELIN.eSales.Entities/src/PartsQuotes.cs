/*
 * Holds one parts quotation row: quote number, sales office, customer, optional quote and expiry
 * dates, currency, linked order, and amount, tax and total rounded to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PartsQuotes
 {
  private double _amount;
  private double _tax;
  private double _total;
  [DataMember] public string QuoteNo;
  [DataMember] public string SalesOffice;
  [DataMember] public string CustomerCode;
  [DataMember] public string CustomerName;
  [DataMember] public DateTime? QuotationDate;
  [DataMember] public DateTime? QuotationExpiryDate;
   /// <summary>
   /// A stored 0.375 reads back as 0.38 and a stored 0.125 as 0.12, because Math.Round rounds
   /// midpoints to the even digit.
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
