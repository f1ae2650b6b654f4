/*
 * Carries the details of one recorded error as a data contract: identifier, referrer and request
 * data, exception source, message, stack trace, target site and type, the layer it came from, and
 * creator fields.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
[DataContract]
 public class ErrorInfo
 {
    [DataMember]
    public string ErrorID { get; set; }

    [DataMember]
    public string Referrer { get; set; }

    [DataMember]
    public string ReferrerFormData { get; set; }

    [DataMember]
    public string QueryStringData { get; set; }
    
    [DataMember]
    public string Source { get; set; }        
    
    [DataMember]
    public string Message { get; set; }        
    
    [DataMember]
    public string StackTrace { get; set; }        
    
    [DataMember]
    public string TargetSite { get; set; }        
    
    [DataMember]
    public string MsgType { get; set; }    
    
    [DataMember]
    public string ExceptionType { get; set; }      
    
    [DataMember]
    public string ApplicationLayer { get; set; }         
    
    [DataMember]
    public string CreatedBy { get; set; }  

    /// <summary>
    /// CreatedDate is text, not a DateTime, so its format is whatever the producer wrote into it.
    /// </summary>
    [DataMember]
    public string CreatedDate { get; set; }        

    [DataMember]
    public string CreatedByUser { get; set; }

    [DataMember]
    public int TotalRecords { get; set; }
 }

}
