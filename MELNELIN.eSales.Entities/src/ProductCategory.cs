/*
 * Describes one product category as a data contract: code, name, description, image URL with the
 * IsImageFromIdm flag, and model and record counts.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class ProductCategory
 {
  [DataMember]
  public string Code;
  [DataMember]
  public string Name;
  [DataMember]
  public string Description;
  [DataMember]
  public string ImageURL;
  [DataMember]
  public int ModelCount;
  [DataMember]
  public int TotalRecords;
  [DataMember]
  public bool IsImageFromIdm;
 }
}
