/*
 * Wraps an array of MenuInfo so the whole set can be serialized as one data contract.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class MenuInfoList
 {
   [DataMember]
   public MenuInfo[] menuinfolist {get;set;}
 }
}
