/*
 * Records a reported error and sends it to an audit service. AddErrorDetails tries to turn the
 * referrer form data from XML into JSON and builds an ExceptionInfo through SetExceptionInfo. It
 * then passes a one-item list to AddExceptionAudit, which maps each item to an ExceptionDetails
 * and posts it as JSON to the address in the "XaapsAudit" app setting. AddErrorDetails and
 * SetExceptionInfo write start and end trace entries when tracing is on for the user, and write an
 * exception entry with their parameters on failure. SetExceptionInfo and AddExceptionAudit rethrow
 * failures, while AddErrorDetails only logs them and still returns a result.
 */
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Exception.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using static System.Reflection.MethodBase;
using static MELNELIN.eInspection.Entities.LoggingConstants;
using static MELNELIN.eInspection.Utilities.JSONHelper;
using static MELNELIN.eInspection.Utilities.LogUtility;
using static System.Configuration.ConfigurationManager;
using static System.DateTime;
using static System.Environment;

namespace MELNELIN.Exception.Business
{
    public class ExceptionManager
    {
        #region Private Methods

        /// <summary>
        /// Copies its arguments one-to-one into a new ExceptionInfo, except that LoggedInUser takes
        /// userid and StandardMessage may fall back to ExceptionMessage. A failure is logged with
        /// the parameter text and then rethrown to the caller.
        /// </summary>
        private ExceptionInfo SetExceptionInfo(string ErrorID, string ExceptionMessage,
                                      string ExceptionStackTrace, string ExceptionSource,
                                      string ExceptionTargetSite, string userid, string ExceptionType, string ReferrerFormData, string StandardMessage, string Source)
        {
            ExceptionInfo exceptioninfo = new ExceptionInfo();

            // The log name has no separator, so here it reads "ExceptionManagerSetExceptionInfo".
            string projMethodName = className + GetCurrentMethod().Name;
            string logData = string.Empty;
            string logFormletxt = string.Empty;

            try
            {
                // Computed once so the start and end entries are written together or not at all;
                // when EnableLog is false, the && skips the per-user check in GetEmpForTraceLog.
                bool isTraceEnabled = LoggingConstants.EnableLog && GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    logData = "Parameters - " + "ErrorID:" + ErrorID + NewLine
                    + "userid:" + userid + NewLine
                    + "ExceptionMessage:" + ExceptionMessage + NewLine
                    + "ExceptionStackTrace:" + ExceptionStackTrace + NewLine
                    + "ExceptionSource:" + ExceptionSource + NewLine
                    + "ExceptionTargetSite:" + ExceptionTargetSite + NewLine
                    + "ExceptionType:" + ExceptionType + NewLine
                    + "ReferrerFormData:" + ReferrerFormData + NewLine
                    + "StandardMessage:" + StandardMessage + NewLine
                    + "Source:" + Source + NewLine;
                    AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_START, logData, "", "", "");
                }
                exceptioninfo.ErrorID = ErrorID;
                exceptioninfo.ExceptionMessage = ExceptionMessage;
                exceptioninfo.ExceptionSource = ExceptionSource;
                exceptioninfo.ExceptionStackTrace = ExceptionStackTrace;
                exceptioninfo.ExceptionTargetSite = ExceptionTargetSite;
                exceptioninfo.ExceptionType = ExceptionType;
                exceptioninfo.LoggedInUser = userid;
                exceptioninfo.ReferrerFormData = ReferrerFormData;
                exceptioninfo.Source = Source;
                // Only null falls back, and an empty string is kept. For example, StandardMessage
                // null and ExceptionMessage "Timeout" gives "Timeout".
                exceptioninfo.StandardMessage = StandardMessage ?? ExceptionMessage;

                if (isTraceEnabled)
                {
                    AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // logData is still empty if tracing was off or the failure came before it was
                // built. It is rebuilt here so the exception entry carries the parameters either
                // way.
                if (logData == "") logData = "Parameters - " + "ErrorID:" + ErrorID + NewLine
                        + "userid:" + userid + NewLine
                        + "ExceptionMessage:" + ExceptionMessage + NewLine
                        + "ExceptionStackTrace:" + ExceptionStackTrace + NewLine
                        + "ExceptionSource:" + ExceptionSource + NewLine
                        + "ExceptionTargetSite:" + ExceptionTargetSite + NewLine
                        + "ExceptionType:" + ExceptionType + NewLine
                        + "ReferrerFormData:" + ReferrerFormData + NewLine
                        + "StandardMessage:" + StandardMessage + NewLine
                        + "Source:" + Source + NewLine;
                AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logData, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace; in this class the caller is
                // AddErrorDetails, whose catch logs it again under its own name.
                throw;
            }
            return exceptioninfo;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Add ErrorDetails in Audit Log
        /// </summary>
        public ExceptionInfo AddErrorDetails(string ExceptionMessage,
                                      string ExceptionStackTrace, string ExceptionSource,
                                      string ExceptionTargetSite, string userid, string ExceptionType, string ReferrerFormData, string StandardMessage, string applicationlayer, string DealerCode, string UserAgent, string Referrer, string QueryStringData = "")
        {
            // Starts as an empty object rather than null, so a caller still gets an instance when
            // the try block fails before SetExceptionInfo returns.
            ExceptionInfo exceptioninfo = new ExceptionInfo();
            string refererData = string.Empty;
            string projMethodName = className + GetCurrentMethod().Name;
            string logData = string.Empty;
            string logFormletxt = string.Empty;

            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    logData = "Parameters - " + "userid:" + userid + NewLine
                            + "ExceptionMessage:" + ExceptionMessage + NewLine
                            + "ExceptionStackTrace:" + ExceptionStackTrace + NewLine
                            + "ExceptionSource:" + ExceptionSource + NewLine
                            + "ExceptionTargetSite:" + ExceptionTargetSite + NewLine
                            + "ExceptionType:" + ExceptionType + NewLine
                            + "ReferrerFormData:" + ReferrerFormData + NewLine
                            + "StandardMessage:" + StandardMessage + NewLine
                            + "applicationlayer:" + applicationlayer + NewLine
                            + "DealerCode:" + DealerCode + NewLine
                            + "UserAgent:" + UserAgent + NewLine
                            + "Referrer:" + Referrer + NewLine
                            + "QueryStringData:" + QueryStringData + NewLine;
                    AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_START, logData, "", "", "");
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, parsing does not fetch external DTDs or entities named in the
                // caller-supplied text.
                doc.XmlResolver = null;
                try
                {
                    // Form data that is not well-formed XML makes LoadXml throw, and the catch
                    // below then keeps the raw text as it is.
                    doc.LoadXml(ReferrerFormData);
                    refererData = XmlToJSON(doc);
                }
                catch (System.Exception)
                {
                    refererData = ReferrerFormData;
                }
                ExceptionDBHelper exceptiondbhelper = new ExceptionDBHelper();
                // The identifier handed on is always "0"; this method assigns no other error
                // number.
                int ErrorID = 0;
                // applicationlayer fills the Source parameter, and the converted or raw referer
                // text replaces the original form data.
                exceptioninfo = SetExceptionInfo(ErrorID.ToString(), ExceptionMessage,
                                                   ExceptionStackTrace, ExceptionSource,
                                                   ExceptionTargetSite, userid, ExceptionType, refererData, StandardMessage, applicationlayer);
                List<ExceptionInfo> ExceptionList = new List<ExceptionInfo>();
                ExceptionList.Add(exceptioninfo);
                // AddExceptionAudit takes a list, so the single record is wrapped in one; its
                // returned list is not used here. A failed post surfaces in the catch below.
                AddExceptionAudit(ExceptionList);

                if (isTraceEnabled)
                {
                    AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (logData == "") logData = "Parameters - " + "userid:" + userid + NewLine
                            + "ExceptionMessage:" + ExceptionMessage + NewLine
                            + "ExceptionStackTrace:" + ExceptionStackTrace + NewLine
                            + "ExceptionSource:" + ExceptionSource + NewLine
                            + "ExceptionTargetSite:" + ExceptionTargetSite + NewLine
                            + "ExceptionType:" + ExceptionType + NewLine
                            + "ReferrerFormData:" + ReferrerFormData + NewLine
                            + "StandardMessage:" + StandardMessage + NewLine
                            + "applicationlayer:" + applicationlayer + NewLine
                            + "DealerCode:" + DealerCode + NewLine
                            + "UserAgent:" + UserAgent + NewLine
                            + "Referrer:" + Referrer + NewLine
                            + "QueryStringData:" + QueryStringData + NewLine;
                // There is no rethrow, so the caller learns of failure only from the result. That
                // result is the filled record if the audit post failed, and the empty one if
                // building the record failed.
                AddLogDetails(userid, projMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logData, "", ex.Message, ex.StackTrace);
            }
            return exceptioninfo;
        }

        /// <summary>
        /// Returns null when the list is null or empty; otherwise it returns one ExceptionDetails
        /// per input, in input order. Each item is posted as soon as it is built. A failed post
        /// stops the loop and rethrows, and items already posted stay sent.
        /// </summary>
        public List<ExceptionDetails> AddExceptionAudit(List<ExceptionInfo> exceptionlist)
        {
            List<ExceptionDetails> exceptions = null;
            try
            {
                // The setting is required, because it is read before the list is checked; if the
                // key is missing, the indexer gives null and ToString throws.
                string xaapsAudit = AppSettings["XaapsAudit"].ToString();
                if (exceptionlist != null && exceptionlist.Count > 0)
                {
                    exceptions = new List<ExceptionDetails>();
                    foreach (var exception in exceptionlist)
                    {
                        var ExceptionInfo = new ExceptionDetails();
                        // Only the message, source, stack trace and type come from the input. The
                        // other text fields are sent as empty strings and Severity as 0.
                        ExceptionInfo.ErrorMessage = exception.ExceptionMessage;
                        ExceptionInfo.ErrorCode = "";
                        ExceptionInfo.FriendlyMessage = "";
                        ExceptionInfo.ExceptionSource = exception.ExceptionSource;
                        ExceptionInfo.StackTrace = exception.ExceptionStackTrace;
                        ExceptionInfo.ExceptionType = exception.ExceptionType;
                        ExceptionInfo.Device = "";
                        ExceptionInfo.CustomerName = "";
                        ExceptionInfo.Environment = "";
                        // DateTime.Now gives the server's local time, not UTC.
                        ExceptionInfo.CreatedDate = Now;
                        ExceptionInfo.ApplicationName = "";
                        ExceptionInfo.ApplicationUserName = "";
                        ExceptionInfo.Company = "";
                        ExceptionInfo.ServiceCenter = "";
                        ExceptionInfo.MessagePayload = "";
                        ExceptionInfo.Severity = 0;
                        ExceptionInfo.OtherDetails = "";
                        exceptions.Add(ExceptionInfo);
                        string requestJson = JsonSerializer(ExceptionInfo);
                        // The setting supplies the base address, and each record goes out as its
                        // own POST to the "Add/eServiceXappsAudit" path.
                        RestClient restClient = new RestClient(xaapsAudit, HttpVerb.POST, requestJson, "Add/eServiceXappsAudit");
                        var Json = restClient.MakeRequest();
                    }
                }
            }
            catch (System.Exception)
            {
                // Rethrows unchanged, so the caller sees the original exception and stack trace.
                throw;
            }
            return exceptions;
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Static prefix placed before method names to form the names used in log entries.
        /// </summary>
        private static string className = "ExceptionManager";
        #endregion
    }
}
