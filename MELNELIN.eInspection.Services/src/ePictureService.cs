/*
 * Exposes picture and annotation operations as an ASP.NET-compatible WCF web service. Each public
 * method forwards its arguments to a new PictureManager and returns that manager's result. Every
 * call is wrapped the same way: a per-user trace of the parameters when logging is on, and a catch
 * block that records the error and rethrows it as a WebFaultException with HTTP 500. GetPictures
 * first maps the requested name onto the configured image folder through HttpToFilePathConvertor,
 * which refuses names that resolve outside that folder, and then streams the file. The instance
 * fields filepath and IsDeleted are written by several methods, so they hold only the latest
 * call's value.
 */
#region "References"

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Service;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Picture.Business;
using MELNELIN.Exception.Business;

#endregion


namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Project               : Safety-Ed
    /// File Name             : ePictureService.svc.cs
    /// Creation Date         : 22-Nov-2013
    /// Description           : This service holds the methods related to picures
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class ePictureService : IPictureService
    {
        #region "Variables"


        /// <summary>
        /// Resolved on-disk path of the image last requested. HttpToFilePathConvertor writes it,
        /// and GetPictures writes it again with the returned value, so its content is only
        /// meaningful inside the call that set it.
        /// </summary>
        string filepath = string.Empty;

        #endregion
        #region "Constructor"


        #endregion

        /// <summary>
        /// Prefix for the log source name. Each method appends its own name to it, for example
        /// "ePictureService" + "SavePictures" gives "ePictureServiceSavePictures".
        /// </summary>
        static string className = "ePictureService";

        #region "URI Methods"              

        #region "Picture"
        /// <summary>
        ///  The method will store the picture given in picturedata.
        /// <param name="serialno">Serial No of the Product</param>
        /// </summary>
        /// <returns>Result of the save as key/value pairs</returns>
        private bool IsSaved;
        /// <summary>
        /// Saves one picture by passing every argument except accesstoken, plus userid as the last
        /// argument, to PictureManager.SavePictures, and returns the key/value pairs that call
        /// produces. The empty dictionary created first is replaced by the manager's result on
        /// success. accesstoken is not read here at all; the logs show it only as ****.
        /// </summary>
        public Dictionary<string, string> SavePictures(string accesstoken, string userid, string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string photoindex, bool issales)
        {
            var response = new Dictionary<string, string>();
            // This local shadows the static field and becomes the log source, such as
            // "ePictureServiceSavePictures". It is computed by reflection on every call.
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                // Start marker in the picture performance log. Together with the end marker below,
                // it brackets the service-layer work. When an exception occurs, the end marker is
                // not written.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "Start Method: SavePictures, Layer: SERVICE : ", 1);
                #region "LoggingParameters"
                // Tracing needs both the global switch and a per-user check. When EnableLog is
                // false, GetEmpForTraceLog is never called and no start or end entries are
                // written.
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    // The full picture payload goes into the trace text, while the token is
                    // replaced by ****. companylist must hold at least one element whenever this
                    // text is built, here or in the catch block, because its first entry is read
                    // by index.
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "unitnumber:" + unitnumber + Environment.NewLine + "serialno:" + serialno + Environment.NewLine + "picturedata:" + picturedata + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "photoid:" + photoid + Environment.NewLine + "photoname:" + photoname + Environment.NewLine + "photocaption:" + photocaption + Environment.NewLine + "fieldid:" + fieldid + Environment.NewLine + "photoindex:" + photoindex + Environment.NewLine + "sales:" + issales.ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                // A new manager is created per call, so no manager state carries over from earlier
                // requests.
                PictureManager displayPicture = new PictureManager();
                response = displayPicture.SavePictures(responselinesid, unitnumber, serialno, companylist, picturedata, formmasterid, createdby, modifiedby, photoid, photoname, photocaption, fieldid, photoindex, issales, userid);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "End Method: SavePictures, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                // Reuses the parameter text when tracing has already built it. Otherwise the text
                // is built now, so the exception entry lists the arguments even for users who are
                // not traced.
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "unitnumber:" + unitnumber + Environment.NewLine + "serialno:" + serialno + Environment.NewLine + "picturedata:" + picturedata + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "photoid:" + photoid + Environment.NewLine + "photoname:" + photoname + Environment.NewLine + "photocaption:" + photocaption + Environment.NewLine + "fieldid:" + fieldid + Environment.NewLine + "photoindex:" + photoindex + Environment.NewLine + "sales:" + issales.ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString();
                }
                // The exception entry is written regardless of enableTrace and carries both the
                // message and the stack trace.
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                // Records the error through ExceptionManager, including the raw request message
                // and the caller's User-Agent header from the current WCF context. The resulting
                // ExceptionInfo goes back to the client as the fault body with status 500. Because
                // this always throws, the return below is reached only on success.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return response;
        }

        /// <summary>
        /// The method will delete the images given in pictureinfo.
        /// <param name="pictureinfo">Pictures to be deleted</param>    ///
        /// </summary>
        /// <returns>IsDeleted true if deleted successfullly else false</returns>
        private bool IsDeleted;
        /// <summary>
        /// Deletes the listed pictures through PictureManager.DeleteImages and returns its boolean
        /// outcome. Unlike the save path, the manager receives the access token here. No
        /// performance markers are written in this method.
        /// </summary>
        public bool DeletePictures(string accesstoken, string userid, string responselinesid, string formmasterid, List<PictureInfo> pictureinfo, List<string> companylist, string modifiedby)
        {
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    // The pictureinfo list is not included in the logged parameters. Only the
                    // identifiers and the first company are.
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                PictureManager deletepicture = new PictureManager();
                // The result goes into the shared IsDeleted field, which DeleteAnnotations also
                // writes. A failure throws instead of reaching the return, so the caller never
                // receives a value left over from another call.
                IsDeleted = deletepicture.DeleteImages(accesstoken, responselinesid, formmasterid, pictureinfo, companylist, modifiedby, userid);

                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            // Reached only when DeleteImages returned without throwing, so the field holds this
            // call's result.
            return IsDeleted;
        }

        /// <summary>
        ///  The method will return the images as stream from the given file path.
        /// <param name="imagename">Path of image to be retrieved.</param>  
        /// </summary>
        /// <returns>Image Stream</returns>
        public Stream GetPictures(string imagename, string userid = "")
        {
            // Returns the picture for imagename as a stream. The name is resolved under the
            // configured image folder, read through PictureManager.ImageToStream and labelled
            // image/png. userid defaults to empty and is used only for logging and error records.
            Stream imagestream = null;
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - imagename:" + imagename + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "Start Method: GetPictures, Layer: SERVICE : ", 1);
                PictureManager objpicture = new PictureManager();
                // The path check runs before any file access. A name that resolves outside the
                // image folder makes HttpToFilePathConvertor throw its own 500 fault. This
                // method's catch block then logs that fault again and wraps it in a new one, so
                // one refused request produces two exception entries.
                filepath = HttpToFilePathConvertor(imagename, userid);
                // The stream is not disposed in this method; it must stay open until the response
                // body has been written from it.
                imagestream = objpicture.ImageToStream(filepath, "");
                // The content type is fixed to image/png whatever the file's extension, so every
                // image reaches the client under that type.
                WebOperationContext.Current.OutgoingResponse.ContentType = "image/png";
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "End Method: GetPictures, Layer: SERVICE : ", 0);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - imagename:" + imagename + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return imagestream;
        }

        /// <summary>
        ///  The method will return the list of images along with the details as stored in DB.
        /// </summary>
        /// <returns></returns>
        public List<PictureInfo> GetPictureURL(string accesstoken, string formmasterid, string responselinesid, string filetype, List<string> companylist, string userid = "")
        {
            // Lists the pictures stored for a form response and file type through
            // PictureManager.GetPictureURL. The manager is given an empty string in place of
            // userid. accesstoken appears only, masked, in the log. The list stays null unless the
            // manager returns one.
            List<PictureInfo> lstpictures = null;
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "filetype:" + filetype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                // Performance markers bracket only the manager call. The trace start entry above
                // is written before the start marker, so the timing excludes trace logging.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "Start Method: GetPictureURL, Layer: SERVICE : ", 1);
                PictureManager displaypictures = new PictureManager();
                lstpictures = displaypictures.GetPictureURL(formmasterid, responselinesid, filetype, companylist, "");
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "END Method: GetPictureURL, Layer: SERVICE : ", 0);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "filetype:" + filetype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return lstpictures;
        }
        #endregion
        #endregion

        #region "Private Methods"


        /// <summary>
        ///  The method will convert the http file path to form file path
        /// <param name="imagename">File Name to be changed</param>
        /// </summary>
        /// <returns>File Path</returns>
        private string HttpToFilePathConvertor(string imagename, string userid = "")
        {
            // Resolves imagename under the folder named by the InspectionImages app setting. Any
            // name whose full path leaves that folder is rejected. An accepted path is stored in
            // the filepath field and also returned.
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - imagename:" + imagename + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                // A trailing backslash is appended so the prefix check below compares whole folder
                // names. With D:\Images\ as the base, D:\ImagesOld\a.png does not match, whereas a
                // bare D:\Images prefix would accept it.
                string imagefolder = System.Configuration.ConfigurationManager.AppSettings["InspectionImages"] + "\\";
                string requestedpath = imagefolder + imagename;
                // GetFullPath collapses . and .. segments, so the comparison sees the real target.
                // Example: base D:\Images\ and imagename ..\web.config give
                // D:\Images\..\web.config. That resolves to D:\web.config, which does not start
                // with D:\Images\, so the request is refused. The comparison ignores case,
                // matching Windows file naming.
                if (!Path.GetFullPath(requestedpath).StartsWith(Path.GetFullPath(imagefolder), StringComparison.OrdinalIgnoreCase))
                {
                    // Thrown inside the try block, so the catch below logs it and the client
                    // receives it as a 500 fault carrying ExceptionInfo.
                    throw new UnauthorizedAccessException("The requested image is outside the images folder.");
                }
                // The unnormalised path is kept, so D:\Images\sub\..\a.png is returned rather than
                // D:\Images\a.png. Once the check has passed, both name the same file.
                filepath = requestedpath;                
                #region "LogginEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - imagename:" + imagename + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return filepath;
        }



        /// <summary>
        /// The method will save the coordinates/dimension for the annotations for across device support
        /// <param name="pictureid">pictureid identify ID of picture</param>    
        /// <param name="imagename">Name of Image</param>
        /// <param name="annotationinfo">Annotation coordinates object</param>
        /// <param name="createdby">Creator name</param>
        /// <param name="modifiedby">modified name</param>
        /// </summary>
        /// <returns></returns>
        public int SaveAnnotations(string accesstoken, string userid, string pictureid, string imagename, List<AnnotationInfo> annotationinfo, string createdby, string modifiedby, string responselinesid, string formmasterid, List<string> companylist)
        {
            // Saves annotation coordinates for one picture through PictureManager.SaveAnnotations
            // and returns the integer it produces. The initial 0 is never returned on failure,
            // because the catch block always throws.
            int result = 0;
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "imagename:" + imagename + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                // The start marker here comes after the trace start entry, and the end marker
                // below comes after the trace end entry. Trace logging therefore falls partly
                // inside the measured span.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "Start Method: SaveAnnotations, Layer: SERVICE : ", 1);
                PictureManager objpicture = new PictureManager();
                // The manager takes formmasterid before responselinesid, the reverse of this
                // method's own parameter order. Both are strings, so swapping them by mistake
                // would still compile.
                result = objpicture.SaveAnnotations(accesstoken, pictureid, imagename, annotationinfo, createdby, modifiedby, formmasterid, responselinesid, companylist, userid);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.PICTURE_FILE, "End Method: SaveAnnotations, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "imagename:" + imagename + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        ///  The method will delete the annotations with the given pictureid and annotationid
        /// <param name="pictureid">pictureid identify ID of picture</param>    
        /// <param name="annotationid">ID of annotation</param>
        /// </summary>
        /// <returns></returns>
        public bool DeleteAnnotations(string accesstoken, string userid, string pictureid, string annotationid, string modifiedby, List<string> companylist)
        {
            // Removes one annotation of a picture through PictureManager.DeleteAnnotations. It
            // returns the outcome through the same IsDeleted field that DeletePictures uses. No
            // performance markers are written here.
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "annotationid:" + annotationid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                PictureManager objpicture = new PictureManager();
                // Overwrites IsDeleted with this call's result. The return below reads it back
                // only when no exception was thrown.
                IsDeleted = objpicture.DeleteAnnotations(accesstoken, pictureid, annotationid, modifiedby, companylist, userid);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "annotationid:" + annotationid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return IsDeleted;
        }

        /// <summary>
        ///  The method will retrieve the annotations with the given pictureid and responselinesid
        /// <param name="pictureid">pictureid identify ID of picture</param>    
        /// <param name="responselinesid">responselinesid identify response id of checklist</param>
        /// </summary>
        /// <returns>Annotations object along with details as stored in DB</returns>
        public List<AnnotationInfo> GetAnnotations(string accesstoken,string userid,string pictureid, string responselinesid,string formmasterid, List<string> companylist)
        {
            // Fetches the annotations stored for a picture within a form response through
            // PictureManager.GetAnnotations. The method returns null only when the manager itself
            // returns null.
            List<AnnotationInfo> annotationinfo = null;
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                PictureManager objpicture = new PictureManager();
                // The manager receives both accesstoken and userid here, whereas GetPictureURL
                // passes neither.
                annotationinfo = objpicture.GetAnnotations(accesstoken, pictureid, responselinesid, formmasterid, companylist, userid);
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pictureid:" + pictureid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return annotationinfo;
        }


        /// <summary>
        /// Passes document entries to PictureManager.UpdateDocumentPicture for the given response,
        /// type and form, and returns the picture list that call produces. Unlike the other
        /// operations, it takes no access token. The manager receives an empty string as its last
        /// argument instead of userid, and documentlist is not written to the log.
        /// </summary>
        public List<PictureInfo> UpdateDocumentPicture(string responselinesid, List<string> companylist, string type, string formmasterid, string modifiedby, List<DocumentDetails> documentlist, string userid = "")
        {
            List<PictureInfo> response = null;
            string className = ePictureService.className + MethodBase.GetCurrentMethod().Name;
            string parameterstring = string.Empty;
            string resultstring = string.Empty;
            try
            {
                #region "LoggingParameters"
                bool enableTrace = false;
                if (LoggingConstants.EnableLog)
                {
                    enableTrace = LogUtility.GetEmpForTraceLog(userid);
                }
                if (enableTrace)
                {
                    // Only the first company is logged, so a request covering several companies
                    // shows a single entry in the trace.
                    parameterstring = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "type:" + type + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_START, parameterstring, "", "", "");
                }
                #endregion
                PictureManager displayPicture = new PictureManager();
                // documentlist is passed on without checks in this method, so any validation of
                // its entries happens in the manager.
                response = displayPicture.UpdateDocumentPicture(responselinesid, companylist, type, formmasterid, modifiedby,documentlist, "");
                #region "LoggingEnd"
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                if (parameterstring == string.Empty)
                {
                    parameterstring = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "type:" + type + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "companylist:" + companylist[0].ToString()+Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, className, LoggingConstants.MSG_METHOD_EXCEPTION, parameterstring, "", ex.Message, ex.StackTrace);
                ExceptionInfo exceptionEntity = new ExceptionInfo();
                // Same error path as the other operations: ExceptionManager stores the details,
                // and the client receives them with status 500.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), System.Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return response;
        }
        #endregion
    }
}
