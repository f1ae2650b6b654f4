/*
 * Declares a WCF REST contract with one operation, a JSON POST that takes an access token and the
 * parts of an error report as separate strings and returns an ExceptionInfo.
 */
using MELNELIN.eInspection.Entities;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    [ServiceContract]
    public interface IExceptionService
    {
        /// <summary>
        /// With WrappedRequest the JSON body must be one object whose member names match these
        /// parameter names exactly, while the returned ExceptionInfo is written bare rather than
        /// wrapped.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/exception/saveerror")]
        ExceptionInfo AddExceptionDetails(string accesstoken, string exceptionmessage, string exceptionstacktrace, string exceptionsource, string exceptiontargetsite, string userid, string exceptiontype, string referrerrormData, string applicationlayer, string dealercode, string useragent, string referrer, string querystringdata);

    }
}
