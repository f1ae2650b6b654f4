using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Error log: save and list exceptions (eSalesExceptionServices).
    /// </summary>
    [ServiceContract]
    public interface IException
    {
        /// <summary>
        /// Get all exception header list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "exception/errorinfo")]
        List<ErrorInfo> GetAllException(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        /// Save custom error.
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="errorid">Error id</param>
        /// <param name="referrer">Refrrer</param>
        /// <param name="referrerformdata">Refrrer formdata</param>
        /// <param name="querystringdata">Query string data</param>
        /// <param name="src">Source</param>
        /// <param name="msg">msg</param>
        /// <param name="stacktrace">Stack trace</param>
        /// <param name="targetsite">Target site</param>
        /// <param name="msgtype">Message type</param>
        /// <param name="exceptiontype">Type of exception</param>
        /// <param name="applicationlayer">Application layer</param>
        /// <param name="createdby">Created by user</param>
        /// <param name="createdon">Created date</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "exception/saveerror")]
        string SaveException(string accesstoken, string userid, string errorid, string referrer, string referrerformdata, string querystringdata, string src, string msg, string stacktrace, string targetsite, string msgtype, string exceptiontype, string applicationlayer, string createdby, string createdon);
    }
}
