/*
 * One line of an invoice as a data contract, linking invoice, order and customer with a
 * description, a department and an amount rounded to two decimals on read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class InvoiceLines
 {
  private double _amount;
  [DataMember] public string InvoiceNo;
  [DataMember] public string OrderNo;
  [DataMember] public string CustomerCode;
  [DataMember] public string Description;
  [DataMember] public string Department;
  [DataMember] public double Amount 
  {
   set { _amount = value; }
   get { return Math.Round(_amount,2); }
  }
 }
}
