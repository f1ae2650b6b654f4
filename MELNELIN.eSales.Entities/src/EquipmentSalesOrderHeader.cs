/*
 * Header of an equipment sales order as a data contract. Unlike the list entities, its Amount, Tax
 * and Total are plain fields with no rounding on read.
 */
using System.Runtime.Serialization;
using System;
namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class EquipmentSalesOrderHeader
 {
  [DataMember] public string SalesOrderNo;
  [DataMember] public string EquipmentOffice;
  [DataMember] public string BusinessPartnerID;
  [DataMember] public DateTime? OrderDate;
  [DataMember] public DateTime? DeliveryDate;
  [DataMember] public double Amount;
  [DataMember] public double Tax;
  [DataMember] public double Total;
 }
}
