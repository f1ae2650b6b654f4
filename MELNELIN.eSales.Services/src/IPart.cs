using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Part search, details, prices, replacements and stock (eSalesPartServices).
    /// </summary>
    [ServiceContract]
    public interface IPart
    {
        /// <summary>
        /// Get Parts For Auto Suggest
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/partsforautosuggest")]
        List<string> GetPartsForAutoSuggest(int userid, string accesstoken, string businesspartnerid, string partcode, string userculture, List<string> companylist);

        /// <summary>
        /// Search Parts
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/searchparts")]
        List<PartsInfo> SearchParts(int userid, string accesstoken, int pagestart, int rowcount, string sortby, string sortdirection, string businesspartnerid, List<string> companylist, string partcode, string partdescription, List<string> partmanufacturercode, bool instockstatus, string userculture);

        /// <summary>
        /// Get Part Details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/partdetails")]
        PartsInfo GetPartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, List<string> companylist);

        /// <summary>
        /// Get Part Price
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/partprice")]
        PartPricing GetPartPrice(int userid, string accesstoken, string partcode, string businesspartnerid, List<string> companylist);

        /// <summary>
        /// Get Availability By Warehouse
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/availabilitybywarehouse")]
        List<Warehouse> GetAvailabilityByWarehouse(int userid, string accesstoken, string partcode, List<string> companylist);

        /// <summary>
        /// Get Replacement Part Details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/replacementpartdetails")]
        List<PartsInfo> GetReplacementPartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist);

        /// <summary>
        /// Get Alternate Part Details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "part/alternatepartdetails")]
        List<AlternatePartsInfo> GetAlternatePartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist);
    }
}
