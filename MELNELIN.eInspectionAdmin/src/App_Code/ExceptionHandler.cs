using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    using Exception = System.Exception;

    /// <summary>
    /// Error reporting of the admin pages: exceptions go to the eInspection exception service
    /// (/exception/saveerror); a service fault's JSON body is read back as ExceptionInfo.
    /// </summary>
    public class ExceptionHandler
    {
        /// <summary>
        /// Sends the exception to the error service. Pages call this from their catch blocks, so a
        /// failure to reach the service is only traced and never thrown back into the page.
        /// </summary>
        public static void LogException(Exception e)
        {
            try
            {
                UserInfo currentuser = HttpContext.Current != null && HttpContext.Current.Session != null ? SessionHandler.CurrentUser : null;
                HttpRequest request = HttpContext.Current != null ? HttpContext.Current.Request : null;
                Dictionary<string, string> inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser != null ? currentuser.AccessToken : Guid.NewGuid().ToString());
                inputParameters.Add("userid", currentuser != null ? currentuser.UserId.ToString() : "0");
                inputParameters.Add("dealercode", currentuser != null ? currentuser.DealerCode : "0");
                inputParameters.Add("exceptionmessage", e.Message);
                inputParameters.Add("exceptionstacktrace", e.StackTrace.Replace(Environment.NewLine, string.Empty).Replace("\\", "/").Trim());
                inputParameters.Add("exceptionsource", e.Source);
                inputParameters.Add("exceptiontargetsite", e.TargetSite != null ? e.TargetSite.Name : string.Empty);
                inputParameters.Add("exceptiontype", e.GetType().FullName);
                inputParameters.Add("referrerrormData", "admin");
                inputParameters.Add("applicationlayer", "Admin Module");
                inputParameters.Add("useragent", request != null ? request.UserAgent : string.Empty);
                inputParameters.Add("referrer", request != null ? Convert.ToString(request.UrlReferrer) : string.Empty);
                inputParameters.Add("querystringdata", request != null ? request.QueryString.ToString() : string.Empty);
                string param = JSONHelper.DictionaryToJson(inputParameters);
                new RestClient(Constants.ERROR_SVC_EP, HttpVerb.POST, param, "/exception/saveerror").MakeRequest();
            }
            catch (Exception ex)
            {
                Trace.TraceError("eInspectionAdmin: " + e + Environment.NewLine + "(not sent to the error service: " + ex.Message + ")");
            }
        }

        /// <summary>
        /// Reads the fault a service returned (its JSON body) as ExceptionInfo; a body that is empty
        /// or not JSON gives an ExceptionInfo carrying the web exception's own message.
        /// </summary>
        public static ExceptionInfo GetExceptionInfo(WebException ex)
        {
            string resp = string.Empty;
            if (ex.Response != null)
            {
                using (WebResponse response = ex.Response)
                using (Stream data = response.GetResponseStream())
                {
                    resp = new StreamReader(data).ReadToEnd();
                }
            }
            try
            {
                ExceptionInfo error = JSONHelper.JsonDeserialize<ExceptionInfo>(resp);
                if (error != null)
                {
                    return error;
                }
            }
            catch (Exception)
            {
            }
            Trace.TraceError("eInspectionAdmin: service call failed: " + ex.Message);
            return new ExceptionInfo { ExceptionMessage = ex.Message };
        }
    }
}
