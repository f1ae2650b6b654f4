/*
 * Describes one equipment model as a data contract, with image and category fields and a nested
 * list of further ModelInfo entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class ModelInfo
 {
  [DataMember]
  public string Code;
  [DataMember]    
  public string Description;
  /// <summary>
  /// With EmitDefaultValue set to false, this member is left out of the serialized output when it
  /// is null.
  /// </summary>
  [DataMember(EmitDefaultValue = false)] 
  public string Manufacturer;
  [DataMember(EmitDefaultValue = false)] 
  public string ImageURL;
  [DataMember]    
  public string ProductCategoryCode;
  [DataMember]  
  public int UnitCount;
  [DataMember]  
  public int TotalRecords;
  [DataMember]
  public List<ModelInfo> ModelAdvanceSearch;
  [DataMember]
  public bool IsImageFromIdm;
 }
}
