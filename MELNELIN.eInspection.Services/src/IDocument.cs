using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// UploadFileToBHL uses WrappedRequest rather than Wrapped. The request is still one object
    /// keyed by parameter name, but the returned dictionary is written as the whole response body
    /// instead of under an UploadFileToBHLResult member. With the default WCF JSON serializer, a
    /// Dictionary&lt;string,string&gt; is written as an array of pairs, e.g.
    /// [{"Key":"a","Value":"b"}], not as a JSON object. File content travels in the string member
    /// filedata inside that JSON body. NotifyUploadedStatus sets no BodyStyle, so it is Bare: the
    /// DocumentDetails object is the entire request body, and no second body parameter can be added
    /// to it. Deletefiles takes no dealercode, unlike the other operations in this contract.
    /// </summary>
    [ServiceContract]
    public interface IDocument
    {
        #region BHL

        /// <summary>
        /// method to upload file to BHL via multi-part form data
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="dealercode">dealercode</param>
        /// <param name="responselinesid">responselinesid</param>
        /// <param name="username">username</param>
        /// <param name="uploadbytype">document uploaded by HomeScreen or through LastPage</param>
        /// <param name="company">Company to based on company config</param>
        /// <param name="userid">If anonymous user  then this param has been passed for testing through the Fiddler</param>
        /// <returns>link of BHLFile</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/upload")]
        Dictionary<string, string> UploadFileToBHL(string accesstoken, string dealercode, string responselinesid, string username, string filename, string filedata, string uploadbytype, string company, string userid = "");

        /// <summary>
        /// This has the same parameters and the same WrappedRequest style as UploadFileToBHL, so a
        /// client can switch between the two routes by changing only the path. Its response is
        /// likewise the bare dictionary, not a Result member.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/idmupload")]
        Dictionary<string, string> IDMUpload(string accesstoken, string dealercode, string responselinesid, string username, string filename, string filedata, string uploadbytype, string company, string userid = "");

        /// <summary>
        /// Unlike the upload routes this one is Wrapped, so the token comes back as
        /// {"GetIDMServiceAccessTokenResult":"..."} rather than as a bare JSON string. companylist
        /// is sent as a JSON array of strings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/idmtoken")]
        string GetIDMServiceAccessToken(string accesstoken, string dealercode, string userid, List<string> companylist);

        /// <summary>
        /// Method to return the IDM link for a file
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="dealercode"></param>
        /// <param name="responselinesid"></param>
        /// <param name="username"></param>
        /// <param name="filename"></param>
        /// <param name="fileform"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/idmlink")]
        Dictionary<string, string> IDMsearch(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, string fileform, List<string> companylist, string userid = "");

        /// <summary>
        /// Method to return the idm file path of a file
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="dealercode"></param>
        /// <param name="responselinesid"></param>
        /// <param name="username"></param>
        /// <param name="filename"></param>
        /// <param name="fileform"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/idmpath")]
        Dictionary<string, string> IDMlinkTopath(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, string fileform, List<string> companylist, string userid = "");

        /// <summary>
        /// Method to return the BHL link for a file
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="dealercode"></param>
        /// <param name="responselinesid"></param>
        /// <param name="username"></param>
        /// <param name="filename"></param>
        /// <param name="fileform"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/bhllink")]
        Dictionary<string, string> BHLpathTolink(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, string fileform, List<string> companylist, string userid = "");

        /// <summary>
        /// method to Search BHLsearch
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="responselinesId">responselinesId</param>
        /// <param name="filename">filename</param>
        /// <param name="fileform">fileform</param>
        /// <param name="dealercode">dealercode</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/bhlpath")]
        Dictionary<string, string> BHLsearch(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, string fileform, List<string> companylist, string userid = "");

        /// <summary>
        /// method to delete File from BHL
        /// </summary>
        /// <param name="accessToken">accessToken</param>
        /// <param name="responselinesid">responselinesid</param>
        /// <param name="filename">filename</param>
        /// <param name="fileform">fileform</param>
        /// <param name="dealercode">dealercode</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/delete")]
        bool Deletefiles(string accessToken, string responselinesid, List<string> filename, string fileform, List<string> companylist, string userid = "");

        // To send Notify Document Upload Job Status
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/uploadjob/notify")]
        bool NotifyUploadedStatus(DocumentDetails documentdetails);
        #endregion BHL
    }
}
