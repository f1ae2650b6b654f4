using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    [ServiceContract]
    public interface IApplication
    {
        /// <summary>
        /// method to get application configuration
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "applicationconfiguration")]
        ApplicationConfig GetApplicationConfiguration(string accesstoken, string userid, string dealercode);

        /// <summary>
        /// method to Save Application Config
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="appConfig"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "config/saveconfig")]
        string SaveApplicationConfig(string userid, string accesstoken, ApplicationConfig appConfig, string dealercode, string createdby, string modifiedby);

        /// <summary>
        /// method to get company list
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "companylist")]
        List<string> GetCompanyList(string accesstoken, string userid, string dealercode);

        /// <summary>
        /// API to Save Application logo
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="applogo"></param>
        /// <param name="dealercode"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="company"></param>
        /// <param name="servicecenter"></param>
        /// <param name="logotype"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/logo/savelogo")]
        string SaveApplicationLogo(string userid, string accesstoken, ApplicationLogo applogo, string dealercode, string createdby, string modifiedby, string company, string servicecenter, string logotype);

        /// <summary>
        /// To Get Application Logo based on Dealer code
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <param name="servicecenter"></param>
        /// <param name="logotype"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/logo/getlogo")]
        ApplicationLogo GetApplicationLogo(string accesstoken, string userid, string dealercode, string company, string servicecenter, string logotype);

        /// <summary>
        /// To Fetch the application version and license number based on dealercode
        /// </summary>
        /// <param name="company">company code</param>
        /// <param name="dealercode">dealer code</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/app/getinformation")]
        CustomerInformation GetAppInformation(string dealercode = "", string company = "");

        #region Notification

        /// <summary>
        /// API to Get Notification
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/notification/getnotificationinfo")]
        List<Notification> GetNotificationInfo(string accesstoken, string userid, string dealercode, string company, string serviceofficecode, string activity);

        /// <summary>
        /// API to Save Notification
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="notificationlist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/notification/savenotificationinfo")]
        string SaveNotificationInfo(string accesstoken, string userid, string dealercode, string company, string createdby, string modifiedby, List<Notification> notificationlist, string serviceofficecode);
        #endregion Notification

        /// <summary>
        /// To Fetch the application country codes
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/get/countrycode")]
        List<MELNELIN.eInspection.Entities.NationInfo> GetAllCountryCode();
    }
}
