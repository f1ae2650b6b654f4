/*
 * Exposes signature operations over a WCF web endpoint: saving signature details, streaming a
 * stored signature image, and listing signature URLs and signature master records. Each operation
 * hands its work to PictureManager or SignatureManager. The user-scoped operations follow one
 * pattern: optional trace logging of the parameters with the access token masked, the business
 * call, an end entry, and on any exception an exception log entry followed by a WebFaultException
 * with HTTP 500. GetSignatures first resolves the image name through HttpToFilePathConvertor,
 * which confines it to the configured signature folder.
 */
using System;
using System.Collections.Generic;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Picture.Business;
using System.ServiceModel.Web;
using MELNELIN.Exception.Business;
using System.Net;
using System.ServiceModel;
using System.Reflection;
using System.Configuration;
using MELNELIN.Inspection.Business;
using System.IO;
using MELNELIN.Application.Contract;
using MELNELIN.Document.Business;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Implements ISignatureService. The fields filepath and IsSaved are instance state written by
    /// the methods, so a value left by one call stays visible to later calls on the same instance.
    /// </summary>
    public class eSignatureService : ISignatureService
    {
        #region VARIABLE DECLARATION
        /// <summary>
        /// Holds the most recent resolved image path. HttpToFilePathConvertor assigns it and
        /// GetSignatures assigns it again from that method's return value.
        /// </summary>
        string filepath = string.Empty;
        /// <summary>
        /// Prefixed to method names for log entries with no separator, so SaveSignatures is logged
        /// as "eSignatureServiceSaveSignatures".
        /// </summary>
        private static string className = "eSignatureService";
        /// <summary>
        /// Carries the result of the last PictureManager.SaveSignatures call and is what
        /// SaveSignatures returns.
        /// </summary>
        private bool IsSaved = false;
        /// <summary>
        /// Written into every parameter log in place of the real access token.
        /// </summary>
        private const string MaskedToken = "***";
        #endregion

        /// <summary>
        /// To save signature
        /// </summary>
        /// <returns>True if the data is saved successfulluy otherwise False</returns>
        public bool SaveSignatures(string accesstoken, string userid, string responselinesid, List<SignatureDetails> signaturedetails, string createdby, List<string> companylist)
        {
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            string strParameterList = string.Empty;
            string strException = string.Empty;

            try
            {
                // Performance entries bracket the call, with flag 1 at start and 0 at end. The end
                // entry is written only on success, because an exception skips straight to the
                // catch block.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.SIGNATURE_FILE, "Start Method: SaveSignatures, Layer: SERVICE : ", 1);

                // Trace logging needs both the global switch and a per-user check. The &&
                // short-circuits, so GetEmpForTraceLog is not called when logging is off.
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {

                    // Only the first company is logged. Indexing companylist[0] requires a
                    // non-null, non-empty list; otherwise this line throws and the catch block
                    // handles it.
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "responselinesid:" + responselinesid + Environment.NewLine +
                    "createdby:" + createdby + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }

                PictureManager bal = new PictureManager();
                // Persistence is left entirely to PictureManager, and its boolean result is kept
                // in the IsSaved field.
                IsSaved = bal.SaveSignatures(responselinesid, signaturedetails, createdby, companylist, userid);

                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.SIGNATURE_FILE, "End Method: SaveSignatures, Layer: SERVICE : ", 0);

            }
            catch (System.Exception ex)
            {
                // The parameter text exists only if trace logging built it before the failure.
                // Otherwise it is built here, so the exception entry always carries the
                // parameters.
                if (strParameterList == string.Empty)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                                       "userid:" + userid + Environment.NewLine +
                                       "responselinesid:" + responselinesid + Environment.NewLine +
                                       "createdby:" + createdby + Environment.NewLine +
                                       "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                // Unlike the start and end entries, the exception entry is written whether or not
                // trace logging is enabled for the user.
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", ex.Message, ex.StackTrace);
                var fault = new ExceptionInfo();

                // Any exception becomes an HTTP 500 fault. Its detail is the ExceptionInfo
                // returned by AddErrorDetails, fed with the exception data, the user id, the raw
                // request message and the caller's User-Agent header.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return IsSaved;
        }


        /// <summary>
        /// To get signature image for a given image name
        /// </summary>
        /// <param name="imagename">Image name</param>
        /// <returns>Signature Image</returns>
        public Stream GetSignatures(string imagename)
        {
            // Stays null unless ImageToStream succeeds. Every failure path throws, so a null is
            // returned only if ImageToStream itself returns one.
            Stream streampic = null;
            try
            {
                PictureManager bal = new PictureManager();

                // The convertor raises its own WebFaultException when the name leaves the
                // signature folder. The catch below catches that and wraps it again in a new
                // fault.
                filepath = HttpToFilePathConvertor(imagename);

                streampic = bal.ImageToStream(filepath, "");
                // Set only after the stream is obtained, so a failed lookup never advertises a PNG
                // body. Every image is labelled image/png regardless of the file's real format.
                WebOperationContext.Current.OutgoingResponse.ContentType = "image/png";
            }
            catch (System.Exception exc)
            {
                var fault = new ExceptionInfo();
                // No user id is available to this operation, so the error details record an empty
                // string.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(exc.Message, exc.StackTrace, exc.Source, exc.TargetSite.ToString(), "", exc.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return streampic;
        }


        /// <summary>
        /// To get signature URLs for a given form and header
        /// </summary>
        /// <returns>Signature details</returns>
        public List<SignatureInfo> GetSignatureURL(string accesstoken, string userid, string formmasterid, string headerid, string clienttimezoneoffset, List<string> companylist)
        {
            // Replaced by whatever PictureManager returns. Exceptions never reach the return
            // statement, so null appears only if the manager returns null.
            List<SignatureInfo> lstSignatureInfo = null;
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            string strParameterList = string.Empty;
            string strException = string.Empty;
            try
            {
                // The same gating as in SaveSignatures: per-user tracing applies only when the
                // global log switch is on.
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                     "formmasterid:" + formmasterid + Environment.NewLine +
                    "headerid:" + headerid + Environment.NewLine +
                    "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }
                PictureManager bal = new PictureManager();
                // The client time zone offset is passed through unchanged as a string, leaving any
                // conversion to PictureManager.
                lstSignatureInfo = bal.GetSignatureURL(formmasterid, headerid, clienttimezoneoffset, companylist, userid);

                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (System.Exception exc)
            {
                // The same fallback as in SaveSignatures: the parameter text is built only when
                // the trace path did not already build it.
                if (strParameterList == string.Empty)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                              "formmasterid:" + formmasterid + Environment.NewLine +
                             "headerid:" + headerid + Environment.NewLine +
                             "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", exc.Message, exc.StackTrace);

                var fault = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(exc.Message, exc.StackTrace, exc.Source, exc.TargetSite.ToString(), userid, exc.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return lstSignatureInfo;
        }

        /// <summary>
        /// Turns a client-supplied image name into an absolute path and refuses any path that
        /// resolves outside the signature folder.
        /// </summary>
        private string HttpToFilePathConvertor(string imagename)
        {
            try
            {
                // The folder comes from the InspectionSignature app setting and is read again on
                // every call, so changes to the setting apply to later requests.
                filepath = ConfigurationManager.AppSettings["InspectionSignature"];
                // Appending a separator before normalising gives the base a trailing backslash. A
                // sibling folder such as "D:\SignOld" then cannot pass the prefix test meant for
                // "D:\Sign".
                string basePath = Path.GetFullPath(filepath + "\\");
                // GetFullPath collapses ".." segments before the check. With folder "D:\Sign",
                // "a.png" becomes "D:\Sign\a.png" and passes, while "..\b.png" becomes "D:\b.png"
                // and is rejected.
                filepath = Path.GetFullPath(filepath + "\\" + imagename);
                // The comparison ignores case, matching how Windows paths compare.
                if (!filepath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    // Thrown inside the try block, so the catch below turns it into an HTTP 500
                    // fault rather than letting it escape as is.
                    throw new UnauthorizedAccessException("The requested image is outside the signature folder.");
                }
            }
            catch (System.Exception ex)
            {
                var fault = new ExceptionInfo();
                // No user id is passed here, so the error details carry null for the user.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), null, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            // Returns the same value that was just stored in the filepath field.
            return filepath;
        }

        /// <summary>
        /// Returns the signature master records for a form and dealer code, fetched through
        /// SignatureManager, with the same logging and fault pattern as the other user-scoped
        /// operations.
        /// </summary>
        public List<SignatureMasterInfo> GetSignatureMasterInfo(string accesstoken, string userid, string formmasterid, string dealercode, List<string> companylist)
        {
            // Starts as an empty list but is overwritten by the manager's result, so it stays
            // empty only if SignatureManager returns an empty list.
            List<SignatureMasterInfo> lstSignatureMasterInfo = new List<SignatureMasterInfo>();
            string strMethodName = className + MethodBase.GetCurrentMethod().Name;
            string strParameterList = string.Empty;
            string strException = string.Empty;
            try
            {
                bool isDebugEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isDebugEnable)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                     "formmasterid:" + formmasterid + Environment.NewLine +
                     "dealercode:" + dealercode + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameterList, "", "", "");
                }
                SignatureManager bal = new SignatureManager();
                // Unlike the image operations, this one uses SignatureManager instead of
                // PictureManager, passing the dealer code and companies through unchanged.
                lstSignatureMasterInfo = bal.GetSignatureMasterInfo(formmasterid, dealercode, companylist, userid);
                if (isDebugEnable)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (System.Exception exc)
            {
                // Rebuilds the parameter text, including dealercode, only when trace logging did
                // not already produce it before the failure.
                if (strParameterList == string.Empty)
                {
                    strParameterList = "Parameters - accesstoken:" + MaskedToken + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                              "formmasterid:" + formmasterid + Environment.NewLine +
                             "dealercode:" + dealercode + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameterList, "", exc.Message, exc.StackTrace);

                var fault = new ExceptionInfo();
                // Failures surface to the client as HTTP 500 with ExceptionInfo details, as in the
                // other operations, and the exception entry above has already been logged.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(exc.Message, exc.StackTrace, exc.Source, exc.TargetSite.ToString(), userid, exc.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return lstSignatureMasterInfo;
        }
    }
}
