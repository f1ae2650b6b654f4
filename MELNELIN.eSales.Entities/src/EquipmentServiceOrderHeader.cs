/*
 * Header of a service order as a data contract, with nullable order and promise dates and with
 * amount, tax and total as plain, unrounded double fields.
 */
using System.Runtime.Serialization;
using System;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class EquipmentServiceOrderHeader
 {
   [DataMember] public string BusinessPartnerID;
   [DataMember] public string ServiceOrderNo;
   [DataMember] public string ServiceCenter;
   [DataMember] public DateTime? OrderDate;
   [DataMember] public DateTime? PromiseDate;
   [DataMember] public double Amount;
   [DataMember] public double Tax;
   [DataMember] public double Total;
   [DataMember] public string Status;
   [DataMember] public double TotalRecords;
 }
}
