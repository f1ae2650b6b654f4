using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{

    /// <summary>
    /// All four searches are wrapped JSON POSTs, so the JSON keys are the C# parameter names
    /// exactly as spelled here (userid, searchtext), not the casing used in the parameter docs.
    /// companylist is sent as a JSON array of strings. GetEquipmentBySerialNo also takes
    /// cyclecountno, placed between serialno and companylist; the unit-number lookup has no such
    /// parameter. The lookups return EquipmentInfo arrays and the autosuggest routes return plain
    /// string lists. Each result is wrapped under the operation name plus "Result", e.g.
    /// {"GetSuggestionsForSerialNoResult":["..."]}.
    /// </summary>
    [ServiceContract]
    public interface IEquipmentSearchService
    {
        #region Unit Number
        /// <summary>
        /// method to get Equipment by Unit Number
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="unitnumber">unitnumber</param>
        /// <param name="companylist">companylist</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/unit")]
        EquipmentInfo[] GetEquipmentByUnitNumber(string accesstoken, string userid, string unitnumber, List<string> companylist);

        /// <summary>
        /// method to get Equipment by Serial Number
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="serialno">serialno</param>
        /// <param name="companylist">companylist</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/serialno")]
        EquipmentInfo[] GetEquipmentBySerialNo(string accesstoken, string userid, string serialno,string cyclecountno, List<string> companylist);

        /// <summary>
        /// method to get Suggestions for the Unit number from db , based on the unit number search text typed by user
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userId">userId</param>
        /// /// <param name="searchText">searchText</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/unit/autosuggest")]
        List<string> GetSuggestionsForUnitNumber(string accesstoken, string userid, string searchtext, List<string> companylist);

        /// <summary>
        /// method to get Suggestions for the Serial number from db, based on the serial number search text typed by user
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userId">userId</param>
        /// /// <param name="searchText">searchText</param>
        /// <param name="companylist">companylist</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/serialno/autosuggest")]
        List<string> GetSuggestionsForSerialNo(string accesstoken, string userid, string searchtext, List<string> companylist);
        #endregion Unit Number
    }
}
