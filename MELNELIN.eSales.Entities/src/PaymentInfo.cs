/*
 * Carries the payment terms, the payment method, and the invoice and invoice delivery methods as
 * text.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class PaymentInfo
 {
  [DataMember] public string PayTerms;
  [DataMember] public string PayMethod;
  [DataMember] public string InvoiceMethod;
  [DataMember] 
  public string InvoiceDeliveryMethod;
 }
}
