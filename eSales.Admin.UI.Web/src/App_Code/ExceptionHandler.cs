/*
 * Reports exceptions to the remote error service and turns error responses from the services back
 * into ExceptionInfo objects. LogException collects the session user, request details from the
 * current HTTP context and the exception's fields into a string dictionary, serializes it to JSON
 * and posts it to the saveerror route of the error endpoint. GetExceptionInfo reads the body of a
 * failed web request and deserializes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Web;
using MELNELIN.eSales.Entities;
using Newtonsoft.Json;

namespace eSales.Admin.UI.Web.App_Code
{
    public class ExceptionHandler
    {
        public static void LogException(Exception e)
        {
            ErrorInfo objErrorInfo = new ErrorInfo();
            UserInfo currentuser = new UserInfo();
            currentuser = SessionHandler.CurrentUser;
            System.Collections.Generic.Dictionary<string, string> inputParameters = null;
            try
            {
                inputParameters = new System.Collections.Generic.Dictionary<string, string>();
                // With no session user, a random GUID is sent as the access token and both user
                // ids are sent as 0.
                if (currentuser != null)
                {
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("userid", currentuser.UserId.ToString());
                    inputParameters.Add("createdby", currentuser.UserId.ToString());
                    
                }
                else
                {
                    inputParameters.Add("accesstoken", Guid.NewGuid().ToString());
                    inputParameters.Add("userid", "0");
                    inputParameters.Add("createdby", "0");
                }
                inputParameters.Add("errorid", "0");
                // Convert.ToString turns a missing referrer into an empty string, so the key is
                // present either way.
                inputParameters.Add("referrer", Convert.ToString(HttpContext.Current.Request.UrlReferrer));
                inputParameters.Add("referrerformdata", "admin");
                inputParameters.Add("querystringdata", HttpContext.Current.Request.QueryString.ToString());
                inputParameters.Add("src", e.Source);
                inputParameters.Add("msg", e.Message);
                // Line breaks are removed and backslashes become forward slashes, so the trace is
                // sent as a single line of text.
                inputParameters.Add("stacktrace", e.StackTrace.Replace(Environment.NewLine, string.Empty).Replace("\\", "/").Trim());
                inputParameters.Add("targetsite", e.TargetSite.Name);
                inputParameters.Add("msgtype", "Exception");
                inputParameters.Add("exceptiontype", e.ToString().Replace(Environment.NewLine, string.Empty).Replace("\\", "/").Trim());
                inputParameters.Add("applicationlayer", "Admin Module");
                inputParameters.Add("createdon", DateTime.Now.ToString());
                // Each key appears once, which Dictionary.Add requires. The error id is sent as 0
                // for a new entry.
                string param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.ERROR_SVC_EP, HttpVerb.POST, param, "/exception/saveerror");
                restclient.MakeRequest();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static ExceptionInfo GetExceptionInfo(WebException ex)
        {
            ExceptionInfo error = new ExceptionInfo();
            string resp = string.Empty;
            // Without a response, resp stays empty and that empty string is passed to the
            // deserializer.
            if (ex.Response != null)
            {
                // The body is read completely inside these using blocks, before the response and
                // its stream are disposed.
                using (WebResponse response = ex.Response)
                {
                    var httpResponse = (HttpWebResponse)response;
                    using (Stream data = response.GetResponseStream())
                    {
                        resp = new StreamReader(data).ReadToEnd();
                    }
                }
            }

            error = JSONHelper.JsonDeserialize<ExceptionInfo>(resp);
            return error;
        }

    }
}
