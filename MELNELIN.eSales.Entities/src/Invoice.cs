/*
 * Summarizes one invoice for listing: numbers, customer, department, dates, payment terms, office,
 * aging bucket and days, currency, and four money figures that round to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class Invoice
 {
  private double _amount;
  private double _tax;
  private double _total;
  private double _balance;
  [DataMember] public string InvoiceNo;
  [DataMember] public string OrderNo;
  [DataMember] public string CustomerCode;
  [DataMember] public string Department;
  [DataMember] public DateTime? InvoiceDate;
  /// <summary>
  /// DueDate is a string while InvoiceDate is a nullable DateTime, so only InvoiceDate can be
  /// compared or sorted as a date without parsing.
  /// </summary>
  [DataMember] public string DueDate;
  [DataMember] public string TermsOfPayment;
  [DataMember] public string SalesOffice;
  [DataMember] public string AgingBucket;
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
  [DataMember] public double Balance
  {
   set { _balance = value; }
   get { return Math.Round(_balance,2); }
  }
  [DataMember] public string Currency;
  [DataMember] public double AgingDays;
  [DataMember] public double TotalRecords;
 }
}
