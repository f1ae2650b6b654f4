/*
 * Exposes document operations as WCF web service calls, each passing its work to a DocumentHandler
 * that is created on first use and kept in a field. Every public method follows one pattern: if
 * tracing is on for the caller it logs the inputs, then it calls the handler and logs the end. On
 * any exception it logs the failure and rethrows it as an HTTP 500 WebFaultException carrying an
 * ExceptionInfo. Uploads decode Base64 content into a shared byte field first. The search and link
 * methods either call the handler once per requested file name and merge the results, or make a
 * single call with no name. NotifyUploadedStatus goes further: after the handler confirms the
 * upload, it looks up the user, sends a report mail and triggers a push notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using MELNELIN.eInspection.Utilities;
using MELNELIN.eInspection.Entities;
using MELNELIN.Exception.Business;
using MELNELIN.eInspection.Entities.ServiceModel;
using MELNELIN.eInspection.Business;
using MELNELIN.Application.Business;
using MELNELIN.Equipment.Business;
using MELNELIN.User.Business;
using MELNELIN.Document.Business;
using MELNELIN.Inspection.Business;
using MELNELIN.Template.Business;
using MELNELIN.Picture.Business;
using MELNELIN.Email.Business;
using MELNELIN.eInspection.Entities.Generic;
using MELNELIN.Authorization.Business;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Implements IDocument. The handler, the push-notification manager, the decoded file bytes and
    /// the data set are instance fields, so calls served by the same instance share them.
    /// </summary>
    public class eDocumentService : IDocument
    {
        #region Variables

        /// <summary>
        /// Used as a prefix when composing log method names. No separator is added, so for
        /// IDMUpload the logged name becomes "eDocumentServiceIDMUpload".
        /// </summary>
        static string className = "eDocumentService";

        /// <summary>
        /// Null until the first operation runs. Each public method creates it if missing and then
        /// reuses it on later calls to the same instance.
        /// </summary>
        private Document.Business.DocumentHandler document;

        /// <summary>
        /// Holds the decoded bytes of the most recent upload. UploadFileToBHL and IDMUpload each
        /// overwrite it before handing it to the handler.
        /// </summary>
        byte[] file;

        DataSet inspectiondata;
         
        /// <summary>
        /// Created lazily, and only inside NotifyUploadedStatus, the single place that sends push
        /// notifications.
        /// </summary>
        PushNotificationManager pushnotificationmgr;
        #endregion

        #region Public Methods

        /// <summary>
        /// Decodes the Base64 file content and forwards it, with the identifying fields, to the
        /// handler's BHL upload. It returns the handler's dictionary unchanged. Any failure,
        /// including bad Base64, reaches the caller as an HTTP 500 fault instead of a return value.
        /// </summary>
        public Dictionary<string, string> UploadFileToBHL(string accesstoken, string dealercode, string responselinesid, string username, string filename, string filedata, string uploadbytype,string company, string userid="")
        {

            Dictionary<string, string> documentmessage = new Dictionary<string, string>();
            // Reflection supplies the running method's name, so the log label follows the method
            // if it is renamed.
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                // Tracing needs both the global switch and a per-user check. Because &&
                // short-circuits, GetEmpForTraceLog is not consulted at all when EnableLog is
                // false.
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    // The access token is masked as "***", while every other argument, including
                    // the full Base64 payload, is written verbatim. Null string arguments
                    // concatenate as empty text, so building this string cannot throw.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                                          + Environment.NewLine + "filename:" + filename + Environment.NewLine + "filedata:" + filedata + Environment.NewLine + "uploadbytype:" + uploadbytype + Environment.NewLine + "company:" + company + Environment.NewLine
                                          + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                // Invalid Base64 throws a FormatException and a null string throws an
                // ArgumentNullException; both land in the catch block below. Every 4 input
                // characters decode to at most 3 bytes, so a 12-character payload yields at most 9
                // bytes.
                file = Convert.FromBase64String(filedata);
                // Creating the handler here, instead of in a constructor, means the first call of
                // any operation pays the construction cost.
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // The handler takes a list of companies, so the single company argument is wrapped
                // in a one-element list.
                documentmessage = document.UploadFileToBHL(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, file, uploadbytype,new List<string> { company }, userid);
                // The end entry is written only when the start entry was, so trace logs stay
                // paired per call.
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // The string is still empty when tracing was off, so it is built here. That way
                // the exception log always carries the call's parameters.
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                                          + Environment.NewLine + "filename:" + filename + Environment.NewLine + "filedata:" + filedata + Environment.NewLine + "uploadbytype:" + uploadbytype + Environment.NewLine + "company:" + company + Environment.NewLine
                                          + "userid:" + userid + Environment.NewLine;
                }
                // Unlike the start and end entries, the exception entry is written whether or not
                // tracing is enabled for this user.
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                // ExceptionManager records the message, stack trace, source, target site, user,
                // exception type, raw request message text and User-Agent header. Its
                // ExceptionInfo becomes the fault body, sent with HTTP 500.
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }
            // Reached only on success, since every failure path above throws.
            return documentmessage;

        }

        /// <summary>
        /// Same flow as UploadFileToBHL: Base64 decode, lazy handler creation and 500 fault on
        /// failure. The decoded bytes go to the handler's IDM upload instead.
        /// </summary>
        public Dictionary<string, string> IDMUpload(string accesstoken, string dealercode, string responselinesid,  string username, string filename, string filedata, string uploadbytype,string company, string userid = "")
        {



            Dictionary<string, string> documentmessage = new Dictionary<string, string>();
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                                          + Environment.NewLine + "filename:" + filename + Environment.NewLine + "filedata:" + filedata + Environment.NewLine + "uploadbytype:" + uploadbytype + Environment.NewLine + "company:" + company + Environment.NewLine
                                          + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");

                }
                // Overwrites the shared byte field. A malformed payload fails here, before the
                // handler is touched.
                file = Convert.FromBase64String(filedata);
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // The single company is wrapped in a list to match the handler signature, the same
                // as in the BHL upload.
                documentmessage = document.IDMUpload(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, file, uploadbytype, new List<string> { company }, userid);
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                                          + Environment.NewLine + "filename:" + filename + Environment.NewLine + "filedata:" + filedata + Environment.NewLine + "uploadbytype:" + uploadbytype + Environment.NewLine + "company:" + company + Environment.NewLine
                                          + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }
            return documentmessage;
        }
        /// <summary>
        /// Looks up documents through the handler's IDM search. With fileform "filename" and a name
        /// list, it searches each name and merges the results; otherwise it makes one unnamed
        /// search.
        /// </summary>
        public Dictionary<string, string> IDMsearch(string accesstoken, string dealercode, string responselinesid,  string username, List<string> filename, string fileform, List<string> companylist, string userid = "")
        {
            // Starts as null rather than empty. If the single-call branch gets null from the
            // handler, the caller receives null.
            Dictionary<string, string> documentmessage = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    // The filename list is guarded for null and empty and only its first entry is
                    // logged. companylist is read at index 0 without a check, so it needs at least
                    // one entry whenever this string is built.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // The comparison is ordinal and case-sensitive, so "FileName" or a null list takes
                // the single-call branch.
                if (filename != null && fileform == "filename")
                {
                    documentmessage = new Dictionary<string, string>();
                    foreach (string FileName in filename)
                    {
                        // One handler call per name. A null result is replaced by an empty
                        // dictionary so the loop simply adds nothing for that name.
                        foreach (KeyValuePair<string, string> link in document.IDMsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, FileName, fileform, companylist,userid) ?? new Dictionary<string, string>())
                        {
                            // Indexer assignment rather than Add, so duplicate keys do not throw
                            // and the later name wins. Example: results {k1:a} then {k1:b, k2:c}
                            // merge to {k1:b, k2:c}.
                            documentmessage[link.Key] = link.Value;
                        }
                    }
                }
                else
                {
                    // Any supplied names are ignored here; the handler receives null for the name
                    // and its result is returned as is.
                    documentmessage = document.IDMsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, null, fileform, companylist,userid);
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    // Rebuilt only when tracing did not build it. The same non-empty companylist
                    // requirement applies here.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }

            return documentmessage;
        }

        /// <summary>
        /// Converts IDM links to paths through the handler, with the same per-name merge or
        /// single-call choice as IDMsearch.
        /// </summary>
        public Dictionary<string, string> IDMlinkTopath(string accesstoken, string dealercode, string responselinesid,  string username, List<string> filename, string fileform, List<string> companylist, string userid = "")
        {
            Dictionary<string, string> documentmessage = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // Only an exact "filename" fileform with a non-null list triggers per-name calls.
                if (filename != null && fileform == "filename")
                {
                    documentmessage = new Dictionary<string, string>();
                    foreach (string FileName in filename)
                    {
                        // Each name is resolved separately, and a null handler result counts as no
                        // entries.
                        foreach (KeyValuePair<string, string> link in document.IDMlinkTopath(accesstoken, dealercode, responselinesid, inspectiondata, username, FileName, fileform, companylist,userid) ?? new Dictionary<string, string>())
                        {
                            // Later results overwrite earlier ones with the same key, so the
                            // merged dictionary holds at most one value per key.
                            documentmessage[link.Key] = link.Value;
                        }
                    }
                }
                else
                {
                    // The handler is asked once with a null name, and its dictionary, possibly
                    // null, is passed straight back.
                    documentmessage = document.IDMlinkTopath(accesstoken, dealercode, responselinesid, inspectiondata, username, null, fileform, companylist,userid);
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }

            return documentmessage;
        }

        /// <summary>
        /// Converts BHL paths to links via the handler. It uses the same branching as the IDM
        /// methods: per-name merged calls for fileform "filename", otherwise one call without a
        /// name.
        /// </summary>
        public Dictionary<string, string> BHLpathTolink(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, string fileform, List<string> companylist, string userid = "")
        {
            Dictionary<string, string> documentmessage = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // Case-sensitive match; any other fileform value or a null list skips the loop.
                if (filename != null && fileform == "filename")
                {
                    documentmessage = new Dictionary<string, string>();
                    foreach (string FileName in filename)
                    {
                        // A null result is treated as empty so one name with no match does not
                        // break the merge.
                        foreach (KeyValuePair<string, string> link in document.BHLpathTolink(accesstoken, dealercode, responselinesid, inspectiondata, username, FileName, fileform, companylist, userid) ?? new Dictionary<string, string>())
                        {
                            // Assignment by key keeps the last value seen for a duplicated key
                            // across names.
                            documentmessage[link.Key] = link.Value;
                        }
                    }
                }
                else
                {
                    // Single call with a null name; the caller may receive null if the handler
                    // returns it.
                    documentmessage = document.BHLpathTolink(accesstoken, dealercode, responselinesid, inspectiondata, username, null, fileform, companylist, userid);
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }

            return documentmessage;
        }

        /// <summary>
        /// Searches BHL through the handler, merging per-name results for fileform "filename" or
        /// making one call otherwise.
        /// </summary>
        public Dictionary<string, string> BHLsearch(string accesstoken, string dealercode, string responselinesid,  string username, List<string> filename, string fileform, List<string> companylist, string userid = "")
        {
            Dictionary<string, string> documentmessage = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    // Besides the guarded filename entry, this reads companylist[0] unguarded, so
                    // at least one company is needed whenever tracing is on.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "filedata:" + fileform + Environment.NewLine + "uploadbytype:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // A null list or any fileform other than the exact text "filename" leads to the
                // single call below.
                if (filename!= null && fileform == "filename")
                {
                    documentmessage = new Dictionary<string, string>();
                    foreach (string FileName in filename)
                    {
                        // Each name gets its own search, and a null answer contributes nothing.
                        foreach (KeyValuePair<string, string> link in document.BHLsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, FileName, fileform, companylist,userid) ?? new Dictionary<string, string>())
                        {
                            // With overlapping keys across names, the value from the later name
                            // replaces the earlier one.
                            documentmessage[link.Key] = link.Value;
                        }
                    }
                }
                else
                {
                    // The handler receives null for the name and its result is returned unchanged.
                    documentmessage = document.BHLsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, null, fileform, companylist, userid);
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username
                        + Environment.NewLine + "filename:" + (filename != null && filename.Count > 0 ? filename[0] : string.Empty) + Environment.NewLine + "filedata:" + fileform + Environment.NewLine + "uploadbytype:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }

            return documentmessage;
        }

        /// <summary>
        /// Fetches an IDM service access token from the handler. An empty string is the initial
        /// value, but any exception turns into a fault instead of returning it.
        /// </summary>
        public string GetIDMServiceAccessToken(string accesstoken, string dealercode, string userid, List<string> companylist)
        {
            var res = string.Empty;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    // companylist must hold at least one element here and in the catch block,
                    // since index 0 is read directly.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // Only userid is passed to the handler; the token, dealer code and company list
                // serve the trace and exception logs alone.
                res = document.GetIDMServiceAccessToken(userid);
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return res;
        }

        /// <summary>
        /// Asks the handler to delete the listed files and returns its success flag. false is kept
        /// only if the handler says so, because any exception becomes a fault.
        /// </summary>
        public bool Deletefiles(string accessToken, string responselinesid, List<string> filename, string fileform, List<string> companylist, string userid = "")
        {
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            bool filedelete = false;
            try
            {
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (tracelog)
                {
                    // Both filename and companylist are read at index 0 without a check. With
                    // tracing on, each needs at least one entry, and the catch block repeats the
                    // same reads.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "filename:" + filename[0] + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // userid is passed by name; the handler result decides the return value directly.
                filedelete = document.Deletefiles(accessToken, responselinesid,filename, fileform, companylist, userid: userid);
                if (tracelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
             catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    // Built here only when tracing did not build it, with the same first-element
                    // reads as above.
                    procedureparameters = "Parameters - accesstoken:***" + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "filename:" + filename[0] + Environment.NewLine + "fileform:" + fileform + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }

            // Reflects the handler's own answer about the deletion.
            return filedelete;
        }
        /// <summary>
        /// Records an uploaded-document status through the handler. When the handler reports
        /// success, it finds the matching active user and sends a report mail, then a push
        /// notification. documentdetails must not be null: its userName is read before anything
        /// else, both in the try and in the catch.
        /// </summary>
        public bool NotifyUploadedStatus(DocumentDetails documentdetails = null)
        {
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string procedureparameters = string.Empty;
            // The user and mail managers are constructed up front, so the later null checks on
            // them find instances already present.
            EmailManager emailmanager = new EmailManager();
            List<UserInfo> Notifieduser = new List<UserInfo>();
            UserProfileManager usermgr = new UserProfileManager();
            List<WhereClause> whereclauselist = new List<WhereClause>();
            WhereClauseList wherecondition = new WhereClauseList();         
            // Default recipient passed to the mail call if no matching user is found below.
            UserInfo usernames = new UserInfo();
            try
            {
                // The trace key here is the document's userName rather than a separate user id
                // parameter.
                bool tracelog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(documentdetails.userName));
                if (tracelog)
                {
                    procedureparameters = "Parameters - userid:" + documentdetails.userName + Environment.NewLine;
                   LogUtility.AddLogDetails(documentdetails.userName, methodname, LoggingConstants.MSG_METHOD_START, procedureparameters, "", "", "");
                }
                if (document == null)
                {
                    document = new Document.Business.DocumentHandler();
                }
                // The handler's boolean decides whether notification happens. A false result skips
                // mail and push, but the method still returns true.
                var result = document.NotifyUploadedStatus(documentdetails, documentdetails.userName);

                if (result)
                {
                    // The three filters together select users of the document's tenant with the
                    // given user id who are active.
                    WhereClause where = new WhereClause();
                    where.Key = "U.DealerCode";
                    where.Value = documentdetails.tenantCode;
                    whereclauselist.Add(where);

                    WhereClause where1 = new WhereClause();
                    where1.Key = "U.UserId";
                    // userId is converted to text because WhereClause values are strings.
                    where1.Value = documentdetails.userId.ToString();
                    whereclauselist.Add(where1);

                    WhereClause where2 = new WhereClause();
                    where2.Key = "U.IsActive";
                    // "1" limits the query to active users.
                    where2.Value = "1";
                    whereclauselist.Add(where2);

                    if (whereclauselist != null && whereclauselist.Count > 0)
                    {
                        // Converts the filters into the array form that WhereClauseList carries to
                        // GetUsers.
                        wherecondition.whereclauselist = whereclauselist.ToArray();
                    }
                    if (usermgr == null)
                    {
                        usermgr = new UserProfileManager();
                    }
                    // Arguments are passed exactly as the user lookup expects, with the filter
                    // built above.
                    Notifieduser = usermgr.GetUsers("0", "0", wherecondition," ");
                    
                    if (Notifieduser != null && Notifieduser.Count > 0)
                    {
                        // Takes the first returned user whose UserName equals the document's
                        // userName exactly, case-sensitive. With no match, the empty UserInfo
                        // created earlier is used.
                        foreach (UserInfo Usernames in Notifieduser)
                        {
                            if (Usernames.UserName == documentdetails.userName)
                            {
                                usernames = Usernames;
                                break;
                            }

                        }                        
                    }
                    if (emailmanager == null)
                    {
                        emailmanager = new EmailManager();
                    }
                    // Mail goes out before the push notification, so a failure here throws to the
                    // catch block and no push is sent.
                    emailmanager.SendReportMail(string.Empty, documentdetails.tenantCode, documentdetails.transactionNo, usernames,null,new List<string>(){string.Empty},false);
                    if (pushnotificationmgr == null)
                    {
                        // Created on first need and kept in the field for later calls on this
                        // instance.
                        pushnotificationmgr = new PushNotificationManager();
                    }
                    // The push is keyed by the document's transaction number and user name,
                    // independent of the user record found above.
                    pushnotificationmgr.SendPushNotificationForDocumentUpload(documentdetails.transactionNo, documentdetails.userName);
                }
                if (tracelog)
                {
                    LogUtility.AddLogDetails(documentdetails.userName, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
             catch (System.Exception ex)
            {
                if (procedureparameters == string.Empty)
                {
                    procedureparameters = "Parameters - userid:" + documentdetails.userName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(documentdetails.userName, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, procedureparameters, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptioninfo = new ExceptionInfo();
                ExceptionManager exceptionmanager = new ExceptionManager();
              
                // Uses the document's userName as the user in the fault record, so a null
                // documentdetails fails again inside this block.
                throw new WebFaultException<ExceptionInfo>(exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), documentdetails.userName, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),string.Empty), HttpStatusCode.InternalServerError);
            }

            // true is returned whenever no exception occurred, whether or not the handler accepted
            // the status; failures surface only as faults.
            return true;
        }
        #endregion
    }
}
