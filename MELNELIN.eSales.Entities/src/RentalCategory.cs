/*
 * Pairs a rental category code with its description for serialization.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class RentalCategory
 {
   [DataMember]
   public string RentalCategoryCode;
  [DataMember]
  public string RentalCategoryDescription;
 }
}
