/*
 * Gives data access for inspection pictures, signatures and photo annotations, turning each call's
 * arguments into a named parameter dictionary that goes to a query constant on the primary
 * database. Each public method follows one pattern: optional per-user trace logging, creating the
 * shared DataManager on first use, building a fresh dictionary, then one or more SaveData, SetData
 * or GetData calls. Write methods return the int from the last database call they made, or 0 when
 * none ran. Read methods return the DataSet as it comes back. Any exception is logged with the
 * parameter text and then rethrown to the caller.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.Data;

using System.Data.SqlClient;
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
#endregion

namespace MELNELIN.Picture.Data
{
    /// <summary>
    /// Instances hold state that lasts between calls, so one instance's methods all share one
    /// DataManager and one parameters field.
    /// </summary>
    public class Picture
    {
        /// <summary>
        /// Stays null until the first method call creates it; later calls on the same instance
        /// reuse that object instead of building a new one.
        /// </summary>
        private DataManager DataManager;
        /// <summary>
        /// Every method assigns a new dictionary to this field before filling it, so at any time it
        /// holds only the values of the most recent call on this instance.
        /// </summary>
        Dictionary<string, object> parameters;

        #region Variable Declaration

        /// <summary>
        /// Put in front of the method name with no separator to form the log method name; for
        /// example, SavePictures logs as "PictureSavePictures".
        /// </summary>
        private static string className = "Picture";

        #endregion

        /// <summary>
        /// Saves one picture's location and metadata. The company list acts only as a gate: the
        /// query runs when the list has at least one entry. responselinesid must parse as an Int32,
        /// because Convert.ToInt32 throws on other text, and that exception goes through the catch
        /// block below.
        /// </summary>
        public int SavePictures(string responselinesid,
            List<string> companylist, string imagename,
            string imagepath,
            string formmasterid,
            string createdby, string modifiedby, string photoid,
            string photocaption, string fieldid, string measurement, 
            string filetype, string userid, 
            bool issales = false, bool isuploaded = false, string documentID = null)
        {
            // Stays 0 unless the save runs, so a null or empty company list returns 0 without
            // touching the database.
            int _retVal = 0;
            // Reflection reads the running method's own name, so the log label follows the method
            // even if it is renamed.
            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-user check, and && skips the
                // per-user lookup when the global switch is off.
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    // The trace text reads the first company entry only when the list holds one.
                    inParam = "Parameters - "
                        + "userid:" + userid + Environment.NewLine
                        + "responselinesid:" + responselinesid + Environment.NewLine +
                        "imagename:" + imagename + Environment.NewLine +
                        "imagepath:" + imagepath + Environment.NewLine +
                        "measurement:" + measurement + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "photoid:" + photoid + Environment.NewLine +
                        "filetype:" + filetype + Environment.NewLine +
                        "photocaption:" + photocaption + Environment.NewLine +
                        "fieldid:" + fieldid + Environment.NewLine +
                        "isuploaded:" + isuploaded.ToString() + Environment.NewLine +
                        "sales:" + issales.ToString() + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty);
                        

                    // The start entry carries the parameter text; the end entry further down
                    // carries none, so a trace shows the inputs once for each call.
                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                // Lazy creation: the first call on this instance creates the DataManager, and
                // every other method checks for it in the same way.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // Names which stored query runs; the keys added below must match the parameter
                    // names that this query expects.
                    string sQry = ExtendDBProperties.SAVE_IMAGE_LOCATION;
                    parameters = new Dictionary<string, object>();
                    // Only this value is converted to an integer; the other ids pass through as
                    // strings.
                    parameters.Add(ExtendDBParameters.RESPONSELINESID, Convert.ToInt32(responselinesid));
                    parameters.Add(ExtendDBParameters.PHOTOURL, imagepath);
                    parameters.Add(ExtendDBParameters.PHOTONAME, imagename);
                    // Created and modified times come from two separate UtcNow reads, so they can
                    // differ by a few ticks.
                    parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow);
                    parameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                    parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                    parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                    parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);
                    parameters.Add(ExtendDBParameters.PHOTOID, photoid);
                    parameters.Add(ExtendDBParameters.PHOTOCAPTION, photocaption);
                    parameters.Add(ExtendDBParameters.FIELDID, fieldid);
                    parameters.Add(ExtendDBParameters.MEASUREMENT, measurement);
                    parameters.Add(ExtendDBParameters.FILE_TYPE, filetype);
                    // documentID defaults to null when the caller leaves it out, and it is passed
                    // through as is.
                    parameters.Add(ExtendDBParameters.ETOOLS_DOCUMENT_ID, documentID);
                    // isuploaded is stored under the status-updated parameter, and both flags go
                    // in as bool values.
                    parameters.Add(ExtendDBParameters.IS_STATUS_UPDATED, isuploaded);
                    parameters.Add(ExtendDBParameters.IS_SALES, issales);

                    // The company list only decides whether the query runs; no company
                    // value is put into the parameters here.
                    if (companylist != null && companylist.Count > 0)
                    {                        
                        foreach (string _loopvar in companylist)
                        {                            
                            // With a non-empty list the save runs once and the loop stops after
                            // the first entry; a null or empty list saves nothing
                            // and returns 0.
                            _retVal = DataManager.SaveData(sQry, parameters, DataBaseType.PRIMARY);
                            break;
                        }
                    }

                    // The end entry is written only on success; when an exception occurs, the
                    // catch block writes an exception entry instead.
                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            { 
                // inParam is still empty only when tracing was off or failed before it was built,
                // so the text is built here for the error log. The first company entry is read
                // only when the list holds one.
                if(inParam == string.Empty)
                {

                    inParam = "Parameters - "
                                + "userid:" + userid + Environment.NewLine
                                + "responselinesid:" + responselinesid + Environment.NewLine +
                                "imagename:" + imagename + Environment.NewLine +
                                "imagepath:" + imagepath + Environment.NewLine +
                                "measurement:" + measurement + Environment.NewLine +
                                "formmasterid:" + formmasterid + Environment.NewLine +
                                "createdby:" + createdby + Environment.NewLine +
                                "modifiedby:" + modifiedby + Environment.NewLine +
                                "photoid:" + photoid + Environment.NewLine +
                                "filetype:" + filetype + Environment.NewLine +
                                "photocaption:" + photocaption + Environment.NewLine +
                                "fieldid:" + fieldid + Environment.NewLine +
                                "isuploaded:" + isuploaded.ToString() + Environment.NewLine +
                                "sales:" + issales.ToString() + Environment.NewLine +
                                "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty);
                }

                // The exception entry is written whether or not tracing is on, so failures are
                // always logged with message and stack trace.
                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception and keeps its original stack trace for
                // the caller.
                throw;
            }
    
            // Holds the SaveData result when the list had an entry, otherwise 0.
            return _retVal;
        }

        /// <summary>
        /// Deletes each listed photo under one response line and form. It runs nothing, and returns
        /// 0, when either the picture list or the company list is null or empty.
        /// </summary>
        public int DeletePictures(string responselinesid,
            string formmasterid, List<PictureInfo> pictureinfo,
            List<string> companylist, string modifiedby, string userid)
        {
            // Only the last delete's result is kept; for example, three pictures give three
            // SetData calls, and the third call's value is returned.
            int _retVal = 0;

            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "userid:" + userid + Environment.NewLine
                        + "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                        

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // The shared keys (response line, form, modifier, time) are set once and stay
                    // fixed for every photo deleted in this call.
                    string sQry = ExtendDBProperties.DELETE_IMAGE;
                    parameters = new Dictionary<string, object>();
                    // responselinesid goes in as a string here, while SavePictures converts the
                    // same argument to an int.
                    parameters.Add(ExtendDBParameters.RESPONSELINESID, responselinesid);
                    parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                    parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                    parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);
                    // The picture and company checks sit in nested ifs, so both lists must be
                    // non-empty before any delete runs.
                    if(pictureinfo != null && pictureinfo.Count > 0)
                    {
                       foreach (PictureInfo _loopVar in pictureinfo)
                        {
                            if (companylist != null && companylist.Count > 0)
                            {                                
                                foreach (string _loopvar in companylist)
                                {                                    
                                    // The same dictionary is reused for every photo: the first
                                    // pass adds the photo id, and later passes overwrite it by the
                                    // literal key. This works only while
                                    // ExtendDBParameters.PHOTOID has that same text, since
                                    // otherwise Add would throw on a duplicate key.
                                    if (!parameters.ContainsKey("@PhotoID"))
                                    {
                                        parameters.Add(ExtendDBParameters.PHOTOID, _loopVar.PhotoID);
                                    }
                                    else
                                    {
                                        parameters["@PhotoID"] = _loopVar.PhotoID;
                                    }
                                    // The delete runs once per photo, stopping after the first
                                    // company entry, and only the last result is returned.
                                    _retVal = DataManager.SetData(sQry, parameters,DataBaseType.PRIMARY);
                                    break;
                                }
                            }
                        }
                    }
                    

                    // Written only when every delete finished without an exception.
                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Empty only when tracing was off or the exception came before the trace text was
                // built, so the text is built here for the error entry.
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                            + "userid:" + userid + Environment.NewLine
                            + "responselinesid:" + responselinesid + Environment.NewLine +                            
                            "formmasterid:" + formmasterid + Environment.NewLine +                                
                            "modifiedby:" + modifiedby + Environment.NewLine +
                            "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;

                }

                // The logged text lists ids and the first company only; the photo ids of
                // pictureinfo are not included.
                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // 0 means no delete ran; any other value is whatever the last SetData call returned.
            return _retVal;
        }

        /// <summary>
        /// Reads picture URLs for a form and response line. The company list and userid only feed
        /// logging, so the query runs even when the list is null or empty. filetype defaults to an
        /// empty string, which is passed to the query as is.
        /// </summary>
        public DataSet GetPictureURL(string formmasterid, string responselinesid, List<string> companylist,  string filetype="",string userid="")
        {
            DataSet dsGetImages = null;
            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty;
            try
            {
                // With the default empty userid, the per-user trace check gets an empty string.
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "formmasterid:" + formmasterid + Environment.NewLine
                        + "responselinesid:" + responselinesid + Environment.NewLine +
                        "filetype:" + filetype + Environment.NewLine +                            
                        "userid:" + userid + Environment.NewLine +                            
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                    

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // Builds a new dictionary with three keys; unlike the write methods, nothing
                    // here depends on the company list.
                    string sQry = ExtendDBProperties.GET_IMAGE_URL;
                    parameters = new Dictionary<string, object>();

                    parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                    // responselinesid is sent under the HEADERID key, not RESPONSELINESID.
                    parameters.Add(ExtendDBParameters.HEADERID, responselinesid);
                    parameters.Add(ExtendDBParameters.FILE_TYPE, filetype);
                    // dsGetImages was just set to null at the top of the method, so the query runs
                    // exactly once for each call.
                    if (dsGetImages == null)
                    {
                        dsGetImages = DataManager.GetData(sQry, parameters, DataBaseType.PRIMARY);
                    }


                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }

            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                            + "formmasterid:" + formmasterid + Environment.NewLine
                            + "responselinesid:" + responselinesid + Environment.NewLine +
                            "filetype:" + filetype + Environment.NewLine +                            
                            "userid:" + userid + Environment.NewLine +                            
                            "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Returns whatever GetData produced; it stays null only if GetData itself returned
            // null.
            return dsGetImages;
        }

        /// <summary>
        /// Reads signature URLs by form and header id. As with GetPictureURL, the company list
        /// appears only in the log text, and the query runs on every call.
        /// </summary>
        public DataSet GetSignatureURL(string formmasterid, string headerid, List<string> companylist, string userid)
        {
            DataSet dsGetImages = null;
            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "formmasterid:" + formmasterid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine 
                        + "headerid:" + headerid + Environment.NewLine +                            
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                       

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // Only the form and header ids go to this query; no file type is sent, unlike
                    // the picture lookup.
                    string sQry = ExtendDBProperties.GET_SIGNATURE_URL;
                    parameters = new Dictionary<string, object>();

                    parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                    // headerid is bound to the same HEADERID key that GetPictureURL fills from its
                    // responselinesid.
                    parameters.Add(ExtendDBParameters.HEADERID,headerid);
                    if (dsGetImages == null)
                    {
                        dsGetImages = DataManager.GetData(sQry, parameters, DataBaseType.PRIMARY);
                    }
                    

                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }

            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                            + "formmasterid:" + formmasterid + Environment.NewLine
                            + "userid:" + userid + Environment.NewLine 
                            + "headerid:" + headerid + Environment.NewLine +                            
                            "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;

                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Null only if GetData returned null; exceptions never reach this line because the
            // catch block rethrows.
            return dsGetImages;
        }

        /// <summary>
        /// Saves one signature row for each company entry. Unlike the picture methods, this loop
        /// has no break, so every company gets its own SetData call, and the last call's result is
        /// returned. signaturedate must be null or text in the exact format used below.
        /// </summary>
        public int SaveSignatures(string responselinesid, string signatureimage,
                                string signername, string signaturetype, string signaturedate,
                                    string createdby, List<string> companylist, string userid)
        {
            int _retVal = 0;

            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "responselinesid:" + responselinesid + Environment.NewLine
                        + "signatureimage:" + signatureimage + Environment.NewLine +
                        "signername:" + signername + Environment.NewLine +
                        "signaturetype:" + signaturetype + Environment.NewLine +
                        "signaturedate:" + signaturedate + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                       

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // The response-line id, URL, date, creator, signer and type are set once and
                    // shared by every company save in this call.
                    string sQry = ExtendDBProperties.SAVE_SIGNATURE_LOCATION;
                    parameters = new Dictionary<string, object>();
                    // Throws FormatException for non-numeric text before any query runs; the catch
                    // logs it and rethrows.
                    parameters.Add(ExtendDBParameters.RESPONSELINESID, Convert.ToInt32(responselinesid));
                    parameters.Add(ExtendDBParameters.SIGNATUREURL, "N'" + signatureimage);

                    // A null date falls back to the current UTC time. An empty string is not null,
                    // so it goes to ParseExact and throws.
                    if (signaturedate != null)
                    {
                        // The pattern needs two-digit month and day, a four-digit year and 24-hour
                        // time with seconds, parsed with the invariant culture, so the result does
                        // not depend on the server's locale. Text in any other shape throws
                        // FormatException.
                        parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.ParseExact(signaturedate, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // Only this path uses UTC; a parsed date is kept as given, with no time
                        // zone conversion.
                        parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow);
                    }

                    parameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                    parameters.Add(ExtendDBParameters.SIGNERNAME, signername);
                    parameters.Add(ExtendDBParameters.SIGNATURETYPE, signaturetype);

                    // A null or empty company list skips every save and returns 0.
                    if (companylist != null && companylist.Count > 0)
                    {
                        
                        foreach (string _loopvar in companylist)
                        {
                            // The first company adds the key through the constant, and later
                            // companies overwrite it by the literal "@CompanyName". That constant
                            // must equal this literal, or the second Add throws on a duplicate
                            // key.
                            if (!parameters.ContainsKey("@CompanyName"))
                            {
                                parameters.Add(ExtendDBParameters.COMPANY_NAME, _loopvar);
                            }
                            else
                            {
                                parameters["@CompanyName"] = _loopvar;
                            }
                            // Runs once per company with the same dictionary; for example, two
                            // companies give two saves, and only the second result is kept.
                            _retVal = DataManager.SetData(sQry, parameters, DataBaseType.PRIMARY);                          
                        }
                    }
                    

                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                            + "responselinesid:" + responselinesid + Environment.NewLine
                            + "signatureimage:" + signatureimage + Environment.NewLine +
                            "signername:" + signername + Environment.NewLine +
                            "signaturetype:" + signaturetype + Environment.NewLine +
                            "signaturedate:" + signaturedate + Environment.NewLine +
                            "createdby:" + createdby + Environment.NewLine +
                            "userid:" + userid + Environment.NewLine +                            
                            "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                 
                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // 0 when no company entry was present; otherwise the result of the save for the last
            // company.
            return _retVal;
        }

        /// <summary>
        /// Saves every annotation of one picture with one SetData call each, provided the company
        /// list is non-empty. The return value is the last call's result, or 0 when either list is
        /// null or empty.
        /// </summary>
        public int SaveAnnotations(string pictureid, List<AnnotationInfo> annotationinfo,
            string createdby, string modifiedby, List<string> companylist, string userid)
        {
            int _retVal = 0;

            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "pictureid:" + pictureid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                      

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // One query is used for every annotation; only the dictionary changes from one
                    // pass to the next.
                    string sQry = ExtendDBProperties.SAVE_IMAGE_ANNOTATION;
                    // A null or empty annotation list returns 0 without calling the database, even
                    // when companies are present.
                    if (annotationinfo != null && annotationinfo.Count > 0)
                    {
                        
                        foreach (AnnotationInfo _loopVar in annotationinfo)
                        {
                            // A fresh dictionary is built for each annotation, so no key is added
                            // twice and no value carries over from the previous annotation.
                            parameters = new Dictionary<string, object>();
                            parameters.Add(ExtendDBParameters.PHOTOID, pictureid);
                            parameters.Add(ExtendDBParameters.ANNOTATIONID, _loopVar.annotationid);
                            parameters.Add(ExtendDBParameters.ANNOTATIONTEXT, _loopVar.annotationtext);
                            parameters.Add(ExtendDBParameters.XCOORDINATES, _loopVar.xcoordinates);
                            parameters.Add(ExtendDBParameters.YCOORDINATES, _loopVar.ycoordinates);
                            parameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                            parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                            // Each annotation gets its own UtcNow reads, so timestamps can differ
                            // slightly between annotations saved in one call.
                            parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow);
                            parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);

                            if (companylist != null && companylist.Count > 0)
                            {
                                
                                foreach (string _loopvar in companylist)
                                {
                                    // Each annotation is saved once; the loop stops after the
                                    // first company entry.
                                    _retVal = DataManager.SetData(sQry, parameters, DataBaseType.PRIMARY);                                  
                                    break;
                                }
                            }
                        }
                    }
                    

                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                        + "pictureid:" + pictureid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // For example, three annotations and a non-empty company list give three SetData
            // calls, and the third result is returned.
            return _retVal;
        }

        /// <summary>
        /// Deletes one annotation of one picture. The query runs once for a non-empty company
        /// list, and 0 is returned when the list is null or empty.
        /// </summary>
        public int DeleteAnnotations(string pictureid, string annotationid,
            string modifiedby, List<string> companylist, string userid)
        {
            // Stays 0 when the company list is null or empty, because the delete below never runs.
            int _retVal = 0;

            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "pictureid:" + pictureid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine +
                        "annotationid:" + annotationid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                        

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                {
                    // The dictionary holds four keys: the photo id, the annotation id, the
                    // modifier and a UTC modified time.
                    string sQry = ExtendDBProperties.DELETE_IMAGE_ANNOTATION;
                    parameters = new Dictionary<string, object>();
                    // The picture id is sent under the PHOTOID key, the same key SaveAnnotations
                    // uses.
                    parameters.Add(ExtendDBParameters.PHOTOID, pictureid);
                    parameters.Add(ExtendDBParameters.ANNOTATIONID, annotationid);
                    parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                    parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);

                    // The list's contents are never read; only its non-emptiness lets the single
                    // delete run.
                    if (companylist != null && companylist.Count > 0)
                    {
                        
                        foreach (string _loopvar in companylist)
                        {
                            _retVal = DataManager.SetData(sQry, parameters, DataBaseType.PRIMARY);                          
                            break;
                        }
                    }
                    

                    if (isTraceEnabled)
                    {
                        LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {

                    inParam = "Parameters - "
                        + "pictureid:" + pictureid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine +
                        "annotationid:" + annotationid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Returns the SetData result, or 0 when the company list gave no entry.
            return _retVal;
        }

        /// <summary>
        /// Reads the annotations of one picture by photo, form and response-line ids. The company
        /// list is used only in the log text, so the query runs on every call.
        /// </summary>
        public DataSet GetAnnotations(string pictureid, string responselinesid,
           string formmasterid, List<string> companylist, string userid)
        {
            DataSet dsGetAnnotations = null;
            string sMethodName = className + System.Reflection.MethodInfo.GetCurrentMethod().Name;
            string inParam = string.Empty; string outParam = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    inParam = "Parameters - "
                        + "pictureid:" + pictureid + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine +                            
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                    

                    LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_START, inParam, "", "", "");
                }

                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                    {
                        // formmasterid goes to the query but is left out of the trace and error
                        // text built above and below.
                        string sQry = ExtendDBProperties.GET_IMAGE_ANNOTATION;
                        parameters = new Dictionary<string, object>();
                        parameters.Add(ExtendDBParameters.PHOTOID, pictureid);
                        parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                        // This read binds responselinesid under RESPONSELINESID, while
                        // GetPictureURL sends the same kind of id under HEADERID.
                        parameters.Add(ExtendDBParameters.RESPONSELINESID, responselinesid);
                        // The variable is still null here, so GetData runs once for each call.
                        if (dsGetAnnotations == null)
                        {
                            dsGetAnnotations = DataManager.GetData(sQry, parameters, DataBaseType.PRIMARY);
                        }
                        

                        if (isTraceEnabled)
                        {
                            LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                        }
                    }
            }
            catch (Exception ex)
            {
                if(inParam == string.Empty)
                {
                    inParam = "Parameters - "
                            + "pictureid:" + pictureid + Environment.NewLine
                            + "userid:" + userid + Environment.NewLine +                            
                            "responselinesid:" + responselinesid + Environment.NewLine +
                            "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;

                }

                LogUtility.AddLogDetails(userid, sMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inParam, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Returned as GetData produced it, without checking for tables or rows, so callers
            // must handle an empty or null result.
            return dsGetAnnotations;
        }
    }
}
