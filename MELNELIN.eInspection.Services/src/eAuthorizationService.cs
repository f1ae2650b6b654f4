/*
 * Exposes the authorization operations (dealer workflow details and the signature structure) by
 * passing each request on to a new AuthorizationManager and returning its result. Every method
 * follows the same order: a performance log start line, a trace start entry when tracing is on for
 * the user, the manager call, a trace end entry, then a performance end line. Any exception is
 * logged with the method's parameters and rethrown to the client as a WebFaultException carrying
 * ExceptionInfo with HTTP status 500. The access token appears in logs only as the mask, never as
 * its text.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.Authorization.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Exception.Business;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Service class behind IAuthorization: activity workflow (mandatory activities, IDM session
    /// option) and the signature structure, handed on to AuthorizationManager.
    /// </summary>
    public class eAuthorizationService : IAuthorization
    {
        /// <summary>
        /// Prefixed to the method name with no separator, so GetWorkFlowDetails is logged as
        /// "eAuthorizationServiceGetWorkFlowDetails".
        /// </summary>
        private static string className = "eAuthorizationService";
        /// <summary>
        /// Written in place of the access token in every parameter list, so the token's value never
        /// reaches the trace log.
        /// </summary>
        private const string MaskedToken = "***";

        #region Workflow Details

        /// <summary>
        /// To get the workflow details of a dealer
        /// </summary>
        /// <returns>List of WorkFlowInfo</returns>
        public List<WorkFlowInfo> GetWorkFlowDetails(string accesstoken, string dealercode, bool isrentalcontract = false, string userid = null)
        {
            // The catch always rethrows, so null comes back to the caller only when the manager
            // itself returns null.
            List<WorkFlowInfo> workflowlist = null;
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            // An empty string means the parameter list has not been built yet; the catch tests for
            // this to avoid building it twice.
            string strParameterList = string.Empty;
            try
            {
                // Flag 1 makes Loggers write a separator line before this start line, which sets
                // each call apart in the AUTHORIZATION_FILE log.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "Start Method: GetWorkFlowDetails, Layer: SERVICE : ", 1);
                // Tracing needs both the global switch and the TraceLogUsers setting; with a null
                // userid only a "*" entry in that setting turns it on.
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {
                    // The parameter list goes into the start entry; later entries repeat only the
                    // method name and message.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }

                workflowlist = new AuthorizationManager().GetWorkFlowDetails(dealercode, isrentalcontract, userid);

                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Written only when the call succeeds; a failed call leaves a start line with no
                // matching end line.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "End Method: GetWorkFlowDetails, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                // When tracing was off, the list is built here, so exception entries always carry
                // the parameters even though no start entry was written.
                if (strParameterList == string.Empty)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                // Exception entries are written for every user, whether or not tracing is on.
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", ex.Message, ex.StackTrace);
                // AddErrorDetails records the error together with the request message text and the
                // User-Agent header, and its ExceptionInfo becomes the fault body sent with status
                // 500.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return workflowlist;
        }

        /// <summary>
        /// To update the workflow details of a dealer
        /// </summary>
        /// <returns>Result of the update</returns>
        public int UpdateWorkFlowDetails(string accesstoken, string dealercode, List<WorkFlowInfo> workflowdetailslist, string userid = null)
        {
            // Holds 0 only until the manager returns; the manager's count is passed back
            // unchanged.
            int result = 0;
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            string strParameterList = string.Empty;
            try
            {
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "Start Method: UpdateWorkFlowDetails, Layer: SERVICE : ", 1);
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {
                    // The workflow list itself is not logged, only the dealer code and user id.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }

                // The manager receives the dealer code, the list and the user id.
                result = new AuthorizationManager().UpdateWorkFlowDetails(dealercode, workflowdetailslist, userid);

                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // As in GetWorkFlowDetails, the end line marks success only.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "End Method: UpdateWorkFlowDetails, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                if (strParameterList == string.Empty)
                {
                    // Rebuilt with the same text as the traced start entry, so both kinds of entry
                    // show identical parameters.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", ex.Message, ex.StackTrace);
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        #endregion Workflow Details

        #region Signature master Info

        /// <summary>
        /// To update the signature structure of a dealer
        /// </summary>
        /// <returns>"true" when saved, else "false"</returns>
        public string UpdateSignatureMasterInfo(string accesstoken, List<SignatureMasterInfo> signaturemasterinfolist, string dealercode, string createdby, string modifiedby, string userid = null)
        {
            // The empty string never reaches the caller: the try sets "true" or "false", and the
            // catch throws.
            string result = string.Empty;
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            string strParameterList = string.Empty;
            try
            {
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "Start Method: UpdateSignatureMasterInfo, Layer: SERVICE : ", 1);
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {
                    // createdby and modifiedby are logged, but the signature list is not.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }

                // The admin site reads the reply as a boolean: "true" when the data layer saved rows.
                result = (new AuthorizationManager().UpdateSignatureMasterInfo(signaturemasterinfolist, dealercode, createdby, modifiedby, userid) > 0) ? "true" : "false";

                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // Reached only after the manager's row count has been turned into "true" (more
                // than 0 rows) or "false" (0 or fewer).
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.AUTHORIZATION_FILE, "End Method: UpdateSignatureMasterInfo, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                if (strParameterList == string.Empty)
                {
                    // Same text as the traced start entry, so the exception entry carries the
                    // parameters even when tracing was off.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", ex.Message, ex.StackTrace);
                // The dealer code goes into the error record, which ties the failure to the dealer
                // whose signature structure was being saved.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            // The value is "true" or "false", matching the boolean the doc comment promises.
            return result;
        }
        #endregion Signature master Info
    }
}
