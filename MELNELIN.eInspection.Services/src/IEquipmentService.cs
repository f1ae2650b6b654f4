using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Operations are JSON POSTs keyed by parameter name. GetUnitConfiguration alone uses
    /// WrappedRequest, so its list is the whole response body, while the others return their result
    /// under the operation name plus "Result". A client calling both must handle the two shapes.
    /// The company argument is not uniform: GetJobCodes takes a single string named company,
    /// GetRentReady takes a list named company, and the rest take companylist. So GetRentReady
    /// carries "company":["..."] and GetJobCodes carries "company":"...". SaveRentReady puts userid
    /// last and passes rentready as a string, not a bool. GetRentalContractInfo adds dealercode
    /// ahead of unitnumber, while GetRentalDetails does not. Every route and parameter name is part
    /// of the public contract, so renaming one breaks clients that already call it, even though the
    /// code still compiles.
    /// </summary>
    [ServiceContract]
    public interface IEquipmentService
    {
        /// <summary>
        /// Method to get equipment configuration
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/configuration")]
        List<EquipmentInfo> GetEquipmentConfiguration(string accesstoken, string userid, string unitnumber, List<string> companylist);

        /// <summary>
        /// Method to Get Product Category Info
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/prodcutcategory")]
        List<ProductCategoryInfo> GetProductCategory(string accesstoken, string userid, List<string> companylist);

        /// <summary>
        /// method to get Unit configuration
        /// </summary>
        /// <param name="unitno">unitno</param>
        /// <param name="accesstoken">accessToken</param>
        /// <param name="companylist">companylist</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "unit/configuration")]
        List<ConfigurationInfo> GetUnitConfiguration(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// method to get Unsubmitted Inspection Eqp Configuration
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="username">username</param>
        /// <param name="companylist">companylist</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "unsubmittedinspection/get")]
        List<EquipmentInfo> GetUnsubmittedInspectionEqpConfig(string accesstoken, string userid, string username, List<string> companylist);

        /// <summary>
        /// method to get Job codes
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="username">username</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "jobcodes")]
        List<JobInfo> GetJobCodes(string accesstoken, string userid, string username, string company);

        /// <summary>
        /// method to get rent ready info
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="username">username</param>
        /// <param name="company">company</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentready/get")]
        string GetRentReady(string accesstoken, string userid, string username, List<string> company);


        /// <summary>
        /// method to save rent ready info
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="unitno">unitno</param>
        /// <param name="rentready">rentready</param>
        /// <param name="companylist">companylist</param>
        /// <param name="userid">userid</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentready/save")]
        bool SaveRentReady(string accesstoken, string unitno, string rentready, List<string> companylist, string userid);

        /// <summary>
        /// method to get rental contract information
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="dealercode">dealercode</param>
        /// <param name="unitNumber">unitNumber</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentalcontractinfo")]
        RentalContractInfo GetRentalContractInfo(string accesstoken, string userid, string dealercode, string unitnumber, List<string> companylist);

        /// <summary>
        /// method to get rental details
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="unitnumber"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentalcontractno/get")]
        RentalInfo GetRentalDetails(string accesstoken, string userid, string unitnumber, List<string> companylist); 
    }
}
