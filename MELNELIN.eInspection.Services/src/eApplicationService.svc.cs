/*
 * Exposes application configuration, logos, company lists, manager notifications and country codes
 * as service operations of IApplication, each forwarding its arguments to one
 * Application.Business.ApplicationConfiguration object held in the appconfig field and created on
 * first use. Most operations are wrapped in optional trace logging: when
 * LoggingConstants.EnableLog is true and LogUtility.GetEmpForTraceLog(userid) returns true, a
 * start entry listing the parameters, with the access token shown as ***, and an end entry are
 * written. An exception is recorded through ExceptionManager.AddErrorDetails, together with the
 * request message and User-Agent header, and rethrown as a WebFaultException<ExceptionInfo> with
 * HTTP 500. GetAppInformation and GetAllCountryCode skip the trace and exception log entries and
 * take no user id.
 */
using System;
using System.Collections.Generic;
using System.Net;
using MELNELIN.eInspection;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System.ServiceModel;
using System.Web;
using System.ServiceModel.Web;
using MELNELIN.Inspection.Business;
using System.Web.Configuration;
using System.Reflection;
using MELNELIN.Authorization.Business;

namespace MELNELIN.eInspection.Services
{
    using Exception = System.Exception;
    /// <summary>
    /// Service implementation of IApplication whose operations all follow the same shape: build a
    /// log prefix, optionally trace, make sure appconfig exists, delegate, and turn any exception
    /// into a 500 fault.
    /// </summary>
    public class eApplicationService : IApplication
    {
        /// <summary>
        /// Shared business object, left null until the first operation on this instance runs; every
        /// method checks it for null and creates it before use, so methods can be called in any
        /// order.
        /// </summary>
        Application.Business.ApplicationConfiguration appconfig;
        /// <summary>
        /// Joined to the method name with no separator, so GetApplicationConfiguration logs under
        /// the invoker "eApplicationServiceGetApplicationConfiguration".
        /// </summary>
        static string className = "eApplicationService";
        /// <summary>
        /// Get All Application Config Details
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public ApplicationConfig GetApplicationConfiguration(string accesstoken, string userid, string dealercode)
        {
            ApplicationConfig appConfig = null;
            // MethodBase.GetCurrentMethod() returns the running method, so this name always
            // matches the operation without a hard-coded string.
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            // Stays empty unless tracing is on; the catch block tests for empty to decide whether
            // it still has to build the parameter text.
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                // The && short-circuits, so the per-user check in LogUtility runs only when
                // logging is enabled globally; the result also gates the end entry later.
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // The access token is never written to the log, only the literal ***, while
                    // userid and dealercode are written as given.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                // Lazy creation; a later call on the same instance reuses the object built here.
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // Only userid and dealercode reach the business layer; the access token is used
                // for logging text only and is not passed on.
                appConfig = appconfig.GetApplicationConfiguration(userid, dealercode);
                // The end entry is written only when the call returned normally; a failure
                // produces only the exception entry from the catch block.
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilt here because, with tracing off, the parameters were never formatted, and
                // the exception entry should carry them either way.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine; }
                // Written whether or not tracing is on for this user, so failures are always
                // logged.
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // The object returned by AddErrorDetails becomes the fault detail sent to the
                // client, and the status is forced to InternalServerError whatever the original
                // exception type; the request message and User-Agent header come from the current
                // WCF and web operation contexts.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            // Whatever the business layer returned is passed through unchanged, including null.
            return appConfig;
        }


        /// <summary>
        /// Save ApplicationConfig
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="dealercode"></param>
        /// <param name="createdby"></param>
        /// <returns></returns>
        public string SaveApplicationConfig(string userid, string accesstoken, ApplicationConfig appConfig, string dealercode, string createdby, string modifiedby)
        {
            string output = string.Empty;
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // The appConfig object itself is not logged; only the scalar identifiers are.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // The business result is turned into text with ToString, so the caller receives
                // that text rather than a typed value; note userid is passed last, not in this
                // method's parameter order.
                output = appconfig.SaveApplicationConfig(appConfig, dealercode, createdby, modifiedby, userid).ToString();
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Same parameter text as the trace entry, built here only when tracing did not
                // already build it.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Same 500 fault as in the other operations, carrying dealercode and userid for
                // the error record.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }

            // Holds string.Empty only if an exception occurred, but that path throws, so a normal
            // return always carries the business result's text.
            return output;
        }

        /// <summary>
        /// Get the Company List
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public List<string> GetCompanyList(string accesstoken, string userid, string dealercode)
        {
            // The empty list is replaced by the business result below, so what the caller receives
            // is whatever GetCompanyList returns, not necessarily this list.
            List<string> comapnyList = new List<string>();
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }

                // Unlike the other operations, the access token is passed to the business layer
                // here, with the order (accesstoken, dealercode, userid) differing from this
                // method's parameter order.
                comapnyList = appconfig.GetCompanyList(accesstoken, dealercode, userid);
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                // Rebuilt for the exception entry when tracing was off.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Wraps the failure in the same 500 fault with the recorded error details.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return comapnyList;
        }

        /// <summary>
        /// Save Application Logo
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public string SaveApplicationLogo(string userid, string accesstoken, ApplicationLogo appLogo, string dealercode, string createdby, string modifiedby, string company, string servicecenter, string logotype)
        {
            string output = string.Empty;
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // The logo payload is left out of the log; company, service center and logo
                    // type are included so a logo request can be traced to its target.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // Arguments are reordered for the business call, with userid moved to the end; the
                // result is returned as its ToString text.
                output = appconfig.SaveApplicationLogo(appLogo, dealercode, createdby, modifiedby, company, servicecenter, logotype, userid).ToString();
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Full parameter list rebuilt for the exception entry when tracing did not build
                // it.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Failure becomes the same 500 fault with userid and dealercode in the error
                // record.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return output;
        }

        /// <summary>
        /// Get Application Logo
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public ApplicationLogo GetApplicationLogo(string accesstoken, string userid, string dealercode, string company, string servicecenter, string logotype)
        {
            // Stays null if the business layer returns null, and the caller then receives null.
            ApplicationLogo appLogo = null;
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // Company, service center and logo type are logged because together with
                    // dealercode they select which logo is read.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // Same key values as SaveApplicationLogo take, so a logo saved with a given
                // dealercode, company, service center and logo type is read back with the same
                // four.
                appLogo = appconfig.GetApplicationLogo(dealercode, company, servicecenter, logotype, userid);
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilt for the exception entry when tracing was off.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Same 500 fault pattern with userid and dealercode recorded.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return appLogo;
        }

        /// <summary>
        /// 2015-12-15:Gets the Information for the App
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public CustomerInformation GetAppInformation(string dealercode = "", string company = "")
        {
            // Both parameters default to empty strings, so a call with no arguments passes "" and
            // "" to the business layer.
            CustomerInformation customerinfo = null;
            try
            {
                // No trace logging here; the method takes no userid, so there is no user to check
                // against GetEmpForTraceLog.
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // The business layer receives dealercode and company exactly as given, including
                // the empty defaults.
                customerinfo = appconfig.GetAppInformation(dealercode, company);
            }
            catch (Exception ex)
            {
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // With no user id available, an empty string is recorded as the user; no
                // LogUtility exception entry is written before the fault is thrown.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), "", ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return customerinfo;
        }

        /// <summary>
        /// 2015-12-16:Gets the Notification info of Managers
        /// </summary>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public List<Notification> GetNotificationInfo(string accesstoken, string userid, string dealercode, string company, string serviceofficecode, string activity)
        {
            // Returned as null if the business layer returns null.
            List<Notification> notification = null;
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // Activity and serviceofficecode are logged because they narrow which
                    // notifications are read.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine + "activity:" + activity + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // The business call takes activity before serviceofficecode, the reverse of this
                // method's parameters, so swapping them here would silently query the wrong office
                // or activity.
                notification = appconfig.GetNotificationInfo(dealercode, company, activity, serviceofficecode, userid);
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilt for the exception entry when tracing was off.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine + "activity:" + activity + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Same 500 fault with userid and dealercode in the error record.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return notification;
        }

        /// <summary>
        /// 2015-12-16:Saves the Notification information
        /// </summary>
        /// <param name="notificationlist"></param>
        /// <param name="dealercode"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <returns></returns>
        public string SaveNotificationInfo(string accesstoken, string userid, string dealercode, string company, string createdby, string modifiedby, List<Notification> notificationlist, string serviceofficecode)
        {
            string output = string.Empty;
            string invoker = className + MethodBase.GetCurrentMethod().Name;
            string inputparams = string.Empty;
            string outputparams = string.Empty;
            try
            {
                bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isValid)
                {
                    // The notification list itself is not logged, only the identifiers and the
                    // created/modified user names.
                    inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_START, inputparams, "", "", "");
                }
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                // Arguments are reordered to (list, dealercode, createdby, modifiedby, company,
                // serviceofficecode, userid); the result is returned as its ToString text.
                output = appconfig.SaveNotificationInfo(notificationlist, dealercode, createdby, modifiedby, company, serviceofficecode, userid).ToString();
                if (isValid)
                {
                    LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Full parameter text rebuilt for the exception entry when tracing did not produce
                // it.
                if (inputparams == string.Empty) { inputparams = "Parameters - accesstoken:***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine; }
                LogUtility.AddLogDetails(userid, invoker, LoggingConstants.MSG_METHOD_EXCEPTION, inputparams, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Same 500 fault with userid and dealercode recorded.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            return output;
        }


        /// <summary>
        /// Description:Gets the Nationwise Code. 
        /// </summary>
        /// <returns></returns>
        public List<NationInfo> GetAllCountryCode()
        {
            // Stays null if the business layer returns null.
            List<NationInfo> getcountry = null;
            try
            {
                // No tracing and no parameters; the shared business object is still created lazily
                // like everywhere else.
                if (appconfig == null)
                {
                    appconfig = new Application.Business.ApplicationConfiguration();
                }
                getcountry = appconfig.GetAllCountryCode();
            }
            catch (Exception ex)
            {
                ExceptionInfo exceptionInfo = new ExceptionInfo();
                // Both the user and dealer code are recorded as null, since this operation
                // receives neither, and no LogUtility exception entry is written.
                WebFaultException<ExceptionInfo> fault = new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), null, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), System.Net.HttpStatusCode.InternalServerError);
                throw fault;
            }
            // Returned as produced by the business layer.
            return getcountry;
        }
    }
}
