/*
 * Stores inspection photos, signatures, annotations and video chunks in folders named by app
 * settings, records them through the picture data layer, and maps picture, signature and
 * annotation rows back into entity lists. Base64 input is decoded to a System.Drawing image, named
 * by picturenameconvention, saved at full quality and, when CompressImage is true, also as a
 * downscaled copy under CompressedImage. Annotation texts are drawn as a strip appended below the
 * photo. Instance state links the calls: the data object is created on first use,
 * picturenameconvention sets appconfig for the video methods, and SetSpecialCharacter hands back
 * its result in SetName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Configuration;
using System.Linq;
using System.Drawing.Imaging;
using MELNELIN.Picture.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Template.Data;
using MELNELIN.Application.Business;
using MELNELIN.Document.Business;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Data;

namespace MELNELIN.Picture.Business
{
    /// <summary>
    /// Most methods share one shape. When LoggingConstants.EnableLog is on and the user is picked
    /// for tracing, they build a parameter text and write a start entry, then run the body and
    /// write an end entry. In the catch they build the parameter text if it is still empty, pass it
    /// with the exception message and stack trace to LogUtility, and rethrow with a bare throw, so
    /// callers get the original exception and stack. The exception entry is requested whether or
    /// not tracing was on for that user.
    /// </summary>
    public class PictureManager
    {
        /// <summary>
        /// Result of the last SaveSignatures call. SaveSignatures sets it on every path before
        /// returning it, and no other method reads or writes it.
        /// </summary>
        bool IsSaved;
        /// <summary>
        /// Result of the last DeleteImages or DeleteAnnotations call: true when the data layer
        /// returned a nonzero value. Each of the two methods sets it just before returning it, so a
        /// value left over from one call is not what the next call returns.
        /// </summary>
        bool IsDeleted;
        /// <summary>
        /// Data-layer object shared by the public methods. Each of them checks it for null and
        /// creates it on first use, then reuses it for the life of this instance.
        /// </summary>
        MELNELIN.Picture.Data.Picture PictureData;
        private string filepath = string.Empty;
        private string httppath = string.Empty;
        /// <summary>
        /// Output slot of SetSpecialCharacter. picturenameconvention reads it right after calling
        /// that method, so the two must run back to back on the same instance for the name to match
        /// its inputs.
        /// </summary>
        private string SetName = string.Empty;
        /// <summary>
        /// Replaced by picturenameconvention with a new ApplicationConfiguration on every call.
        /// SaveVideos and SaveVideo call GetApplicationConfiguration on it, and on a fresh instance
        /// they work only because each of them runs picturenameconvention first.
        /// </summary>
        MELNELIN.Application.Business.ApplicationConfiguration appconfig;

        /// <summary>
        /// Prefix for the methodName written to the trace log. It is joined with the reflected
        /// method name with no separator, giving for example PictureManagerSavePictures or
        /// PictureManagerUpdateImage.
        /// </summary>
        static string className = "PictureManager";

        /// <summary>
        /// Save Images in DB and File path
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="unitnumber"></param>
        /// <param name="serialno"></param>
        /// <param name="companylist"></param>
        /// <param name="picturedata"></param>
        /// <param name="formmasterid"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="photoid"></param>
        /// <param name="photoname"></param>
        /// <param name="photocaption"></param>
        /// <param name="fieldid"></param>
        /// <returns></returns>
        public Dictionary<string, string> SavePictures(string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string photoindex, bool issales, string userid)
        {
            int response;
            // Only the save path replaces this object, through SaveImage. On the edit path it
            // stays as constructed, so the data-layer call below and the ImageName result receive
            // whatever a new PictureInfo holds for name, URL and size.
            MELNELIN.eInspection.Entities.PictureInfo pictureinfo = new MELNELIN.eInspection.Entities.PictureInfo();
            Dictionary<string, string> results = new Dictionary<string, string>();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;// to write in log file
            string ex_oth_param = string.Empty;// to write in log file
            try
            {


                #region FunctionBody

                // Performance entries go to PICTURE_FILE under PERFORMANCE_CHECKPATH and bracket
                // each stage of the call. They are written for every user, independent of the
                // trace flag computed below.
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: SavePictures, Layer: BUSINESS : ");

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                // The trace text includes the whole base64 picture data and reads companylist[0],
                // so the list is expected to hold at least one entry. The catch builds the same
                // text when tracing was off, so it reads that element on failures too.
                if (isLogEnable)
                {
                    strparameters = "Parameters - userid:" + userid + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "picturedata:" + picturedata + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "createdby:" + createdby + Environment.NewLine +
                         "modifiedby:" + modifiedby + Environment.NewLine +
                         "photoid:" + photoid + Environment.NewLine +
                         "photoname:" + photoname + Environment.NewLine +
                         "photocaption:" + photocaption + Environment.NewLine +
                         "fieldid:" + fieldid + Environment.NewLine +
                         "photoindex:" + photoindex + Environment.NewLine +
                         "sales:" + issales.ToString() + Environment.NewLine +
                         "companylist:" + companylist[0].ToString();
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // A non-empty photoname marks an edit: the existing file is overwritten under its
                // current name and no new name is built. A null or empty photoname takes the save
                // path, which derives a fresh name from the inspection details and writes a new
                // file.
                if (photoname != null && photoname != "")// For Editing Images
                {
                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: UpdateImage, Layer: BUSINESS : ");

                    // UpdateImage rewrites only the file in InspectionImages. Any copy under
                    // CompressedImage or ImagesWithAnnotations keeps its earlier content, and the
                    // width and height stored for the photo are not recomputed here.
                    UpdateImage(picturedata, photoname, userid);

                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "End Method: UpdateImage, Layer: BUSINESS : ");
                }
                else // For Saving Images
                {
                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: SaveImage, Layer: BUSINESS : ");
                    // SaveImage returns the generated file name, the public URL built from
                    // ImageURI and the pixel size as text. All three feed the database call below,
                    // and the name is also returned to the caller as ImageName.
                    pictureinfo = SaveImage(picturedata, responselinesid, formmasterid, serialno, unitnumber, userid, photocaption, photoindex);
                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "End Method: SaveImage, Layer: BUSINESS : ");
                }


                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "calling SavePictures of DAL, Layer: BUSINESS : ");
                // Both paths end in this data-layer call. The size goes in as width*height text,
                // for example 1500*2000, the file type is fixed to image, and the two trailing
                // arguments are false and null. The integer the data layer returns becomes the
                // PhotoId result.
                response = PictureData.SavePictures(responselinesid, companylist, pictureinfo.PhotoName, pictureinfo.PhotoURL, formmasterid, createdby, modifiedby, photoid, photocaption, fieldid, pictureinfo.Width + "*" + pictureinfo.Height, "image", userid, issales, false, null);
                // Callers read the results by key. PhotoId holds the data layer's return value as
                // text and ImageName holds pictureinfo's PhotoName.
                results.Add("PhotoId", response.ToString());
                results.Add("ImageName", pictureinfo.PhotoName);
                #endregion


                #region Exception

                //take the value of item from this dictionary with code : response["key"].ToString().
                //Example - response["PhotoId"].ToString();

                #endregion

                #region Finally
                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "ending of SavePictures of DAL, Layer: BUSINESS : ");

            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    // This branch runs when tracing was off, because strparameters is then still
                    // empty. It gives the exception entry the same inputs a traced call would have
                    // logged.
                    strparameters = "Parameters - userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "unitnumber:" + unitnumber + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "picturedata:" + picturedata + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "photoid:" + photoid + Environment.NewLine +
                        "photoname:" + photoname + Environment.NewLine +
                        "photocaption:" + photocaption + Environment.NewLine +
                        "fieldid:" + fieldid + Environment.NewLine +
                        "photoindex:" + photoindex + Environment.NewLine +
                        "sales:" + issales.ToString() + Environment.NewLine +
                        "companylist:" + companylist[0].ToString();
                }
                // ex_oth_param stays empty in this method. It is passed only so the exception
                // entry has the same argument layout as in the other methods.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            return results;
        }

        /// <summary>
        /// Save Image with base 64 to file path on server
        /// </summary>
        /// <param name="base64String"></param>
        /// <param name="photoname"></param>
        private void UpdateImage(string base64String, string photoname, string userid)
        {
            // Declared outside the try so the finally block can close and dispose it even when
            // decoding or saving throws partway through.
            MemoryStream ms = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;// to write in log file
            string ex_oth_param = string.Empty;// to write in log file
            try
            {
                #region Log Details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                         "photoname:" + photoname + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }
                #endregion

                #region function body

                // Only the text after the first '=' is used as the file name, so a query-style
                // value such as view?file=A_1.jpg becomes A_1.jpg. A value without '=' is used
                // whole. This matches the handling in the private DeleteImages, so both accept the
                // same forms of name.
                int index = photoname.IndexOf('=');
                string name;
                if (index >= 0)
                {
                    name = photoname.Substring(index + 1);
                }
                else
                {
                    name = photoname;
                }
                // The name must be a bare file name. For example, sub/A_1.jpg and .. are rejected
                // with ArgumentException before any file is touched, and the catch logs and
                // rethrows it.
                if (!IsPlainFileName(name))
                {
                    throw new ArgumentException("Invalid photo name.", "photoname");
                }
                // Convert.FromBase64String throws FormatException for malformed input. The catch
                // logs it with the parameters and rethrows it, so nothing has been written or
                // deleted at that point.
                byte[] bytes = Convert.FromBase64String(base64String);
                // Image.FromStream reads lazily from its stream, so the image must be saved while
                // this stream is still open. That is why the save happens inside this block.
                using (ms = new MemoryStream(bytes, 0, bytes.Length))
                {
                    ms.Write(bytes, 0, bytes.Length);
                    System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
                    // The folder is the InspectionImages setting with a backslash appended. At the
                    // save, backslashes in the joined path are turned into the platform separator,
                    // so the same setting format works on either separator.
                    string filePath = ConfigurationManager.AppSettings["InspectionImages"] + "\\";
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    // The old file is removed first, so the new picture takes over the same name
                    // and the photo keeps the name callers already hold.
                    if (File.Exists(filePath + name))
                    {
                        File.Delete(filePath + name);
                    }
                    // Image.Save with only a path writes in the decoded image's own format. No
                    // JPEG quality parameter is applied here, unlike the encoder settings used by
                    // the save path.
                    image.Save((filePath + name).Replace('\\', Path.DirectorySeparatorChar));
                    image.Dispose();
                }
                #endregion

                #region Finally
                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion

            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                         "photoname:" + photoname + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            finally
            {
                // Runs on success and on failure. A MemoryStream that the using block has already
                // disposed is unaffected by the repeated Close and Dispose calls.
                if (ms != null)
                {
                    ms.Close();
                    ms.Flush();
                    ms.Dispose();
                }
            }


        }

        /// <summary>
        /// Save Image with base 64 to file path on server
        /// </summary>
        /// <param name="base64String"></param>
        private MELNELIN.eInspection.Entities.PictureInfo SaveImage(string base64String, string responselinesid, string formmasterid, string serialno, string unitnumber, string userid, string photocaption = "", string ImageNo = "")
        {
            string _imgname = string.Empty;
            MemoryStream ms = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            string ex_oth_param = string.Empty;
            MELNELIN.eInspection.Entities.PictureInfo pictureinfo = new MELNELIN.eInspection.Entities.PictureInfo();
            bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only

                if (isLogEnable)
                {
                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "unitnumber:" + unitnumber + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine
                        ;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion


                #region function body



                // The name is built from the activity of formmasterid, the serial and unit
                // numbers, the response line, the caption and the photo index, with a jpg
                // extension. See picturenameconvention for a worked example of how these parts are
                // joined and cleaned.
                string name = picturenameconvention(responselinesid, formmasterid, serialno, unitnumber, photocaption, ImageNo, "jpg");

                string url;
                System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings; //read web.congig file

                // InspectionImages plus a backslash is both the folder created below and the
                // prefix that CompressAndSaveImage joins with the file name, and with
                // CompressedImage for the downscaled copy.
                string filePath = appSettings["InspectionImages"] + "\\";

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                byte[] bytes = Convert.FromBase64String(base64String);

                using (ms = new MemoryStream(bytes, 0, bytes.Length))
                {
                    ms.Write(bytes, 0, bytes.Length);
                    System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
                    // Writes the full-quality file and, when CompressImage is true, the downscaled
                    // copy. The returned height and width describe the copy when resizeImage
                    // shrank it, otherwise the decoded image. Those values are what SavePictures
                    // stores for the photo.
                    Dictionary<string, string> result = CompressAndSaveImage(image, filePath, name, userid);
                    pictureinfo.Height = result["height"];//setting height and width of image
                    pictureinfo.Width = result["width"];
                    image.Dispose();
                }
                pictureinfo.PhotoName = name;//setting image name
                // The URL is the ImageURI setting with the file name appended directly, with no
                // separator added. For example, a base ending in /images/ and the name X_1.jpg
                // give /images/X_1.jpg, so the setting is expected to carry its own trailing
                // slash.
                _imgname = appSettings["ImageURI"] + pictureinfo.PhotoName;
                url = _imgname;
                pictureinfo.PhotoURL = url;
                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion

            }
            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "unitnumber:" + unitnumber + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine
                        ;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                    ms.Flush();
                    ms.Dispose();
                }
            }
            return pictureinfo;
        }


        /// <summary>
        /// Delete Images
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="responselinesid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="pictureinfo"></param>
        /// <param name="companylist"></param>
        /// <param name="modifiedby"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool DeleteImages(string accesstoken, string responselinesid, string formmasterid, List<MELNELIN.eInspection.Entities.PictureInfo> pictureinfo, List<string> companylist, string modifiedby, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;// to write in log file
            string ex_oth_param = string.Empty;// to write in log file
            try
            {


                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    // The access token is masked as *** in the trace text. companylist[0] is read
                    // here, so the list is expected to be non-empty.
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                       "userid:" + userid + Environment.NewLine +
                       "responselinesid:" + responselinesid + Environment.NewLine +
                       "formmasterid:" + formmasterid + Environment.NewLine +
                       "modifiedby:" + modifiedby + Environment.NewLine +
                       "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // Files are removed before the database rows. If the data-layer call below throws
                // or returns 0, the files of the listed photos are already gone from disk.
                foreach (MELNELIN.eInspection.Entities.PictureInfo picinfo in pictureinfo)
                {
                    // Entries without a PhotoName have no file on disk yet, so only named entries
                    // reach the file delete. Null entries are skipped here but are still part of
                    // the list handed to the data layer.
                    if (picinfo != null && picinfo.PhotoName != null && picinfo.PhotoName != "")// to check if it is an existing image or new , no need to delete new image as it was not created
                    {
                        // The empty second argument makes the helper trace under an empty user id
                        // rather than under userid.
                        DeleteImages(picinfo.PhotoName, "");
                    }
                }
                // The data layer's return is used as a count: 0 sets false, and any other value,
                // including a negative one, sets true.
                if (PictureData.DeletePictures(responselinesid, formmasterid, pictureinfo, companylist, modifiedby, userid) == 0)
                {
                    IsDeleted = false;
                }
                else
                {
                    IsDeleted = true;
                }

                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion
            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end 
                throw;
            }
            // Reached only when no exception was thrown. Failures surface as exceptions, not as a
            // false result.
            return IsDeleted;
        }

        /// <summary>
        /// Delete Images
        /// </summary>
        /// <param name="photoname"></param>
        private void DeleteImages(string photoname, string userid = "")
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;// to write in log file
            string ex_oth_param = string.Empty;// to write in log file
            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - photoname:" + photoname + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine
                        ;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body


                // Same '=' handling as UpdateImage. For example, a stored name such as
                // view?file=A_1.jpg deletes A_1.jpg.
                int index = photoname.IndexOf('=');
                string name;
                if (index >= 0)
                {
                    name = photoname.Substring(index + 1);
                }
                else
                {
                    name = photoname;
                }
                // The bare-name check keeps every delete below directly inside the three
                // configured folders.
                if (!IsPlainFileName(name))
                {
                    throw new ArgumentException("Invalid photo name.", "photoname");
                }
                System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings; //read web.congig file
                // Three copies can share the bare name. The original is in InspectionImages, the
                // annotated copy in ImagesWithAnnotations, and the resized copy in
                // InspectionImages\CompressedImage.
                string filePath = appSettings["InspectionImages"] + "\\";
                string filePathAnnotated = appSettings["ImagesWithAnnotations"] + "\\";
                string delFilePath = filePath + name;

                // Each delete is guarded by File.Exists, so a copy that was never made is simply
                // skipped rather than raising an error.
                if (File.Exists(delFilePath))//delete default image
                {
                    File.Delete(delFilePath);
                }
                delFilePath = filePathAnnotated + name;
                if (File.Exists(delFilePath))//delete image with annotations
                {
                    File.Delete(delFilePath);
                }
                delFilePath = filePath + "CompressedImage" + "\\" + name;
                // The compressed copy is only removed while CompressImage is true.
                // Convert.ToBoolean returns false for a missing setting, accepts true or false in
                // any case, and throws FormatException for other text. Copies made while the
                // setting was on stay on disk after it is switched off.
                if (Convert.ToBoolean(ConfigurationManager.AppSettings["CompressImage"]) && File.Exists(delFilePath))//delete compressed image if present
                {
                    File.Delete(delFilePath);
                }

                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion

            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - photoname:" + photoname + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine
                        ;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
        }

        /// <summary>
        /// Save Signature
        /// </summary>
        /// <param name="base64String"></param>
        /// <param name="signername"></param>
        /// <returns></returns>
        private string SaveSignature(string responselinesid, string signername, string base64String, string userid = "")
        {
            MemoryStream ms = null;
            System.Drawing.Image image = null;
            // These characters become underscores in both the response line id and the signer
            // name, before the two are joined into a file name.
            char[] arr = { '/', ':', '*', '?', '"', '<', '>', '|', '\\', '#' };
            string url = string.Empty;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;


            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                         "signername:" + signername + Environment.NewLine +
                         "base64String:" + base64String + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion

                #region function body
                System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings; //read web.congig file
                string filePath = appSettings["InspectionSignature"] + Path.DirectorySeparatorChar;
                string activityNumber = string.Empty;
                // A null responselinesid leaves activityNumber empty, so the file name then starts
                // with the underscore that joins it to the signer name.
                if (responselinesid != null)
                {
                    activityNumber = responselinesid;
                }
                // Signer names are cut to their first 10 characters before the replacements run.
                // For example, Inspector#1:X (13 characters) becomes Inspector# and then
                // Inspector_.
                if (signername.Length > 10)
                {
                    signername = signername.Substring(0, 10);
                }
                for (int i = 0; i < arr.Length; i++)
                {
                    if (signername != null)
                    {
                        signername = signername.Replace(arr[i], '_');
                    }
                    activityNumber = activityNumber.Replace(arr[i], '_');
                }
                // Continuing the example, responselinesid A/1 and that signer give A_1_Inspector_.
                string fileName = activityNumber + "_" + signername;

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // The first free numbered file name wins. If A_1_Inspector__1.jpg and
                // A_1_Inspector__2.jpg exist, suffix ends at 3, so earlier signatures for the same
                // line and signer are kept.
                int suffix = 1;
                while (File.Exists(filePath + fileName + "_" + suffix + ".jpg"))
                {
                    suffix++;
                }

                byte[] bytes = Convert.FromBase64String(base64String);
                using (ms = new MemoryStream(bytes, 0, bytes.Length))
                {
                    ms.Write(bytes, 0, bytes.Length);
                    image = System.Drawing.Image.FromStream(ms, true);
                    // The file is written to the InspectionSignature folder. The URL below is
                    // built from the ImageURI setting plus the same file name and suffix.
                    image.Save(filePath + fileName + "_" + suffix + ".jpg");
                }
                url = appSettings["ImageURI"] + fileName + "_" + suffix + ".jpg";

                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion
            }
            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "signername:" + signername + Environment.NewLine +
                        "base64String:" + base64String + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            finally
            {
                // image is declared at method level, not inside the using block, so this is where
                // it is disposed on both success and failure.
                if (image != null)
                {
                    image.Dispose();
                }
                if (ms != null)
                {
                    ms.Close();
                    ms.Flush();
                    ms.Dispose();
                }
            }
            return url;
        }
        /// <summary>
        /// Image to stream 
        /// </summary>
        /// <param name="imgfilepath"></param>
        /// <returns></returns>
        public Stream ImageToStream(string imgfilepath, string userid = "")
        {
            Image img = null;
            FileStream fstream = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;


            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine
                        ;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }



                #endregion

                #region function body

                // A missing file is replaced by NO_IMAGE.png in the same folder, by replacing the
                // file-name part of the path string. If that placeholder is missing too, OpenRead
                // throws and the catch logs and rethrows.
                if (!File.Exists(imgfilepath))
                {
                    string filename = Path.GetFileName(imgfilepath);
                    imgfilepath = imgfilepath.Replace(filename, "NO_IMAGE.png");

                }

                // The image keeps reading from this file stream, so the stream stays open until
                // the finally block. The image has been compressed and disposed before that.
                fstream = File.OpenRead(imgfilepath);
                img = System.Drawing.Image.FromStream(fstream);

                // The result is a new in-memory JPEG at quality 50, positioned at its first byte.
                // The caller owns it and must dispose it.
                Stream imageStream = Compress(img);
                img.Dispose();


                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

                return imageStream;
            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine
                        ;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            finally
            {
                // Close runs on every exit, including when decoding throws after the file was
                // opened.
                if (fstream != null)
                {
                    fstream.Close();
                }
            }
        }


        /// <summary>
        /// Compress
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public Stream Compress(Image img)
        {
            // Not disposed here because it is the return value, which the caller owns.
            MemoryStream workStream = new MemoryStream();
            try
            {
                // Quality 50 on the 0 to 100 JPEG scale. GetEncoderInfo looks up the installed
                // JPEG encoder by MIME type.
                EncoderParameter myEncoderParameter = new EncoderParameter(Encoder.Quality, 50L);
                ImageCodecInfo myImageCodecInfo = GetEncoderInfo("image/jpeg");
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                myEncoderParameters.Param[0] = myEncoderParameter;
                img.Save(workStream, myImageCodecInfo, myEncoderParameters);
                // Save leaves the position at the end of the data. Resetting it to 0 lets readers
                // start at the first byte without seeking.
                workStream.Position = 0;
            }
            catch (Exception)//no log has been added for Interger settlement report generation.
            {
                throw;
            }
            return workStream;
        }


        /// <summary>
        /// CompressImage
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imgfilepath"></param>
        /// <param name="imgName"></param>
        /// <param name="userid"/>
        /// <returns></returns>
        public Dictionary<string, string> CompressImage(Image img, string imgfilepath, string imgName, string userid = "")
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            Dictionary<string, string> result = null;
            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                         "imgName:" + imgName + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion
                #region function body

                // Two quality levels, both with the JPEG encoder: 90 for the main file and 50 for
                // the copy under CompressedImage.
                EncoderParameter myEncoderParameterDefault = new EncoderParameter(Encoder.Quality, 90L);
                EncoderParameter myEncoderParameterCompressed = new EncoderParameter(Encoder.Quality, 50L);
                ImageCodecInfo myImageCodecInfo = GetEncoderInfo("image/jpeg");
                EncoderParameters myEncoderParametersDefault = new EncoderParameters(1);
                myEncoderParametersDefault.Param[0] = myEncoderParameterDefault;
                EncoderParameters myEncoderParametersCompressed = new EncoderParameters(1);
                myEncoderParametersCompressed.Param[0] = myEncoderParameterCompressed;

                // An existing file of that name is kept as it is and not rewritten.
                if (!File.Exists(imgfilepath + imgName))
                {
                    img.Save((imgfilepath + imgName).Replace('\\', Path.DirectorySeparatorChar), myImageCodecInfo, myEncoderParametersDefault);
                }
                // imgfilepath is expected to end with a separator. For example, folder\ gives
                // folder\CompressedImage\ for the copy.
                if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CompressImage"]) && !Directory.Exists(imgfilepath + "CompressedImage" + "\\"))
                    Directory.CreateDirectory(imgfilepath + "CompressedImage" + "\\");

                if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CompressImage"]) && !File.Exists(imgfilepath + "\\CompressedImage" + imgName))
                {
                    // The copy keeps the original pixel size and only the JPEG quality drops.
                    // CompressAndSaveImage differs here: it resizes through resizeImage instead.
                    img.Save((imgfilepath + "CompressedImage\\" + imgName).Replace('\\', Path.DirectorySeparatorChar), myImageCodecInfo, myEncoderParametersCompressed);
                }

                // Height and width are those of the image passed in, converted to text for the
                // dictionary.
                result = new Dictionary<string, string>();
                result.Add("height", img.Height.ToString());
                result.Add("width", img.Width.ToString());

                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "scuccess  " + imgfilepath);




                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "imgName:" + imgName + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, " fail :" + ex.Message + imgfilepath);

                throw;
            }
            return result;
        }


        /// <summary>
        /// Get Encoder Info - this method is defined by team
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        private static bool IsPlainFileName(string name)
        {
            // True only for a non-empty name that Path.GetFileName leaves unchanged and that is
            // not . or ... For example, A_1.jpg passes, while folder/A_1.jpg, an empty string and
            // .. fail.
            return !string.IsNullOrEmpty(name) && name == Path.GetFileName(name) && name != "." && name != "..";
        }

        /// <summary>
        /// A linear scan of the installed GDI+ image encoders. It returns null when none has the
        /// requested MIME type, and callers pass the result straight to Image.Save.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)//no log has been added.
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int x = 0; x < encoders.Length; x++)
            {
                // Plain string equality, which is case-sensitive, so the lower-case image/jpeg
                // that the callers pass must match the encoder's MIME type exactly.
                if (encoders[x].MimeType == mimeType)
                {
                    return encoders[x];
                }
            }
            return null;
        }

        /// <summary>
        /// Get Picture data
        /// </summary>
        /// <param name="formmasterid"></param>
        /// <returns></returns>
        public List<MELNELIN.eInspection.Entities.PictureInfo> GetPictureURL(string formmasterid, string responselinesid, string filetype, List<string> companylist, string userid = "")
        {
            List<MELNELIN.eInspection.Entities.PictureInfo> returnlist = new List<MELNELIN.eInspection.Entities.PictureInfo>();
            DataSet dsPictureURL;
            // Fallback label texts. The translations below replace all four before any row is
            // mapped.
            string Photo = "Photo";
            string General_Photo = "General Photo";
            string Videos = "Video";
            string General_Videos = "General Videos";
            MELNELIN.Template.Data.Template objTemplate = new MELNELIN.Template.Data.Template();


            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            try
            {
                #region log details
                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine +
                       "responselinesid:" + responselinesid + Environment.NewLine +
                       "filetype:" + filetype + Environment.NewLine +
                       "companylist:" + companylist[0] + Environment.NewLine +
                       "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion
                #region Function body
                // The four labels are looked up through the template translations with an empty
                // first argument. They end up in PhotoQuestion for rows without a question, or
                // after the question text.
                Photo = objTemplate.GetTranslation("", "lbl_Photo");
                General_Photo = objTemplate.GetTranslation("", "lbl_General_Photo");
                Videos = objTemplate.GetTranslation("", "lbl_Video");
                General_Videos = objTemplate.GetTranslation("", "lbl_General_Video");
                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // filetype passes through to the data layer unchanged. UpdateDocumentPicture sends
                // a single space when it wants all file types.
                dsPictureURL = PictureData.GetPictureURL(formmasterid, responselinesid, companylist, filetype, userid);

                // Only the first table is read. A null result or a DataSet with no tables yields
                // an empty list, not an error.
                if (dsPictureURL != null && dsPictureURL.Tables.Count > 0)
                {
                    for (int i = 0; i < dsPictureURL.Tables[0].Rows.Count; i++)
                    {
                        MELNELIN.eInspection.Entities.PictureInfo pictureinfo = new MELNELIN.eInspection.Entities.PictureInfo();
                        pictureinfo.PhotoID = dsPictureURL.Tables[0].Rows[i]["PhotoID"].ToString();
                        pictureinfo.PhotoName = dsPictureURL.Tables[0].Rows[i]["PhotoName"].ToString();
                        pictureinfo.PhotoURL = dsPictureURL.Tables[0].Rows[i]["PhotoURL"].ToString();
                        pictureinfo.PhotoCaption = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["PhotoCaption"].ToString());
                        pictureinfo.FileType = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["FileType"].ToString());
                        // For images, an empty QuestionText gives the general photo label.
                        // Otherwise the result is the question, a space and the photo label, for
                        // example Front tyre Photo. Videos follow the same rule with the video
                        // labels. Other file types leave PhotoQuestion unset.
                        if (pictureinfo.FileType == "image")
                        {
                            pictureinfo.PhotoQuestion = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QuestionText"].ToString()) == "" ? General_Photo : Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QuestionText"].ToString()) + " " + Photo;
                        }
                        if (pictureinfo.FileType == "video")
                        {
                            pictureinfo.PhotoQuestion = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QuestionText"].ToString()) == "" ? General_Videos : Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QuestionText"].ToString()) + " " + Videos;
                        }

                        // QMID is copied as text either way, since both arms of the conditional
                        // produce the same value.
                        pictureinfo.PhotoQuestionID = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QMID"].ToString()) == "" ? "" : Convert.ToString(dsPictureURL.Tables[0].Rows[i]["QMID"].ToString());
                        pictureinfo.Height = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["Height"].ToString());
                        pictureinfo.Width = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["Width"].ToString());
                        pictureinfo.eToolsDocumentID = Convert.ToString(dsPictureURL.Tables[0].Rows[i]["eToolsDocumentID"].ToString());
                        // IsSales is converted from the raw column value, so a DBNull there throws
                        // InvalidCastException and the whole call fails after logging.
                        pictureinfo.IsSales = Convert.ToBoolean(dsPictureURL.Tables[0].Rows[i]["IsSales"]);
                        returnlist.Add(pictureinfo);
                    }
                }


                #endregion

                #region Finally
                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion
            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine +
                       "responselinesid:" + responselinesid + Environment.NewLine +
                       "filetype:" + filetype + Environment.NewLine +
                       "companylist:" + companylist[0] + Environment.NewLine +
                       "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            return returnlist;
        }




        /// <summary>
        /// Get Signature URL
        /// </summary>
        /// <param name="formmasterid"></param>
        /// <param name="headerid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<MELNELIN.eInspection.Entities.SignatureInfo> GetSignatureURL(string formmasterid, string headerid, string clienttimezoneoffset, List<string> companylist, string userid)
        {
            List<MELNELIN.eInspection.Entities.SignatureInfo> returnlist = new List<MELNELIN.eInspection.Entities.SignatureInfo>();
            DataSet dsSignatureURL;

            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            string ex_oth_param = string.Empty;
            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                         "headerid:" + headerid + Environment.NewLine +
                         "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }



                #endregion


                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // The rows come back from the data layer. Only the first table is mapped, one
                // SignatureInfo per row.
                dsSignatureURL = PictureData.GetSignatureURL(formmasterid, headerid, companylist, userid);

                if (dsSignatureURL != null && dsSignatureURL.Tables.Count > 0)
                {
                    for (int i = 0; i < dsSignatureURL.Tables[0].Rows.Count; i++)
                    {
                        MELNELIN.eInspection.Entities.SignatureInfo signatureinfo = new MELNELIN.eInspection.Entities.SignatureInfo();
                        signatureinfo.SignatureID = dsSignatureURL.Tables[0].Rows[i]["SignatureID"].ToString();
                        signatureinfo.SignatureName = dsSignatureURL.Tables[0].Rows[i]["Name"].ToString();
                        signatureinfo.SignatureType = dsSignatureURL.Tables[0].Rows[i]["SignatureType"].ToString();
                        signatureinfo.SignatureURL = dsSignatureURL.Tables[0].Rows[i]["SignatureURL"].ToString();

                        double offsetvalue;
                        // clienttimezoneoffset is taken as minutes and its sign is flipped before
                        // division: -330 gives +5.5 hours and 300 gives -5 hours. The conversion
                        // sits inside the loop, so non-numeric text fails the call only when there
                        // is at least one row.
                        offsetvalue = (Convert.ToInt32(clienttimezoneoffset) * (-1)) / 60.0;

                        // CreatedDate is read back as text, parsed, shifted by offsetvalue and
                        // formatted again. Both the parsing and the formatting use the current
                        // culture.
                        signatureinfo.CreatedDate = (Convert.ToDateTime(dsSignatureURL.Tables[0].Rows[i]["CreatedDate"].ToString()).AddHours(offsetvalue)).ToString();
                        returnlist.Add(signatureinfo);
                    }
                }




                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion
            }
            catch (Exception ex)
            {
                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                         "headerid:" + headerid + Environment.NewLine +
                         "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end

                throw;
            }
            return returnlist;
        }

        /// <summary>
        /// Save Signatures
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="signaturedetails"></param>
        /// <param name="createdby"></param>
        /// <param name="companylist"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool SaveSignatures(string responselinesid, List<MELNELIN.eInspection.Entities.SignatureDetails> signaturedetails, string createdby, List<string> companylist, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;



            try
            {




                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.SIGNATURE_FILE, "Start Method: SaveSignatures, Layer: BUSINESS : ");
                #endregion

                #region function body
                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }


                // An empty list saves nothing and reports true.
                if (signaturedetails.Count() > 0)
                {
                    for (int i = 0; i < signaturedetails.Count(); i++)
                    {


                        MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.SIGNATURE_FILE, "calling savesignature method for getting the image path, Layer: BUSINESS : ");
                        // SaveSignature writes the image file and returns its URL. It gets no
                        // userid, so its own trace runs under an empty id.
                        string urlvalue = SaveSignature(responselinesid, signaturedetails[i].SignerName, signaturedetails[i].SignatureData);
                        MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.SIGNATURE_FILE, "calling savesignature method for saving the image path in DB, Layer: BUSINESS : ");
                        int response = PictureData.SaveSignatures(responselinesid, urlvalue, signaturedetails[i].SignerName, signaturedetails[i].SignatureType, signaturedetails[i].SignatureDate, createdby, companylist, userid);
                        MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.SIGNATURE_FILE, "ending savesignature method for saving the image path in DB, Layer: BUSINESS : ");
                        // A zero result stops the loop and the method returns false. Signatures
                        // handled before it keep their files and rows, and later ones are not
                        // attempted.
                        if (response == 0)
                        {
                            IsSaved = false;
                            break;
                        }
                        else
                        {
                            IsSaved = true;
                        }
                    }
                }
                else
                {
                    // The empty-list case reports success without touching disk or database.
                    IsSaved = true;
                }


                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log


                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {



                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }


            return IsSaved;
        }


        /// <summary>
        /// Save Annotations
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="pictureid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="annotationinfo"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="imagename"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int SaveAnnotations(string accesstoken, string pictureid, string imagename, List<MELNELIN.eInspection.Entities.AnnotationInfo> annotationinfo, string createdby, string modifiedby, string formmasterid, string responselinesid, List<string> companylist, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            int result = 0;



            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {

                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "imagename:" + imagename + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }

                // The annotation rows are written first. The image is rebuilt afterwards from the
                // list passed in, not from what the data layer stored.
                result = PictureData.SaveAnnotations(pictureid, annotationinfo, createdby, modifiedby, companylist, userid); //save the annotations
                // formmasterid goes into the parameter named activityname. The image step's
                // boolean result is not checked, but a failure there throws, which reaches the
                // caller after being logged.
                SaveImageWithAnnotations(accesstoken, pictureid, imagename, responselinesid, formmasterid, annotationinfo, companylist); //create image with annotations



                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {




                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "imagename:" + imagename + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end

                throw;
            }

            // The data layer's integer from SaveAnnotations is returned unchanged.
            return result;

        }

        /// <summary>
        ///  This methiod will create image with annotation if there is any annotation otherwise the image is copied to ImagesWithAnnotations
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="pictureid"></param>
        /// <param name="responselinesid"></param>
        /// <param name="activityname"></param>
        /// <param name="companylist"></param>
        /// <param name="annotationlist"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        private bool SaveImageWithAnnotations(string accesstoken, string pictureid, string imagename, string responselinesid, string activityname, List<MELNELIN.eInspection.Entities.AnnotationInfo> annotationlist, List<string> companylist, string userid = "")
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            bool result = false;


            try
            {
                #region log details


                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {

                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "imagename:" + imagename + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }
                #endregion


                #region function body
                // Checked before the name is joined to either folder path, so only bare file names
                // are opened and written.
                if (!IsPlainFileName(imagename))
                {
                    throw new ArgumentException("Invalid image name.", "imagename");
                }
                //read image
                using (FileStream sourimageStream = new FileStream(ConfigurationManager.AppSettings["InspectionImages"].ToString() + "\\" + imagename, FileMode.Open, FileAccess.Read))
                {
                    // Image.FromStream keeps reading from the file stream, so both using blocks
                    // wrap all drawing and saving. A missing source file makes the FileStream
                    // constructor throw FileNotFoundException before this point.
                    using (System.Drawing.Image sourceImage = System.Drawing.Image.FromStream(sourimageStream))
                    {
                        #region create image with annotations

                        System.Drawing.Image annotatedImg = null;
                        // With an empty list annotatedImg stays null and the else branch copies
                        // the original unchanged.
                        if (annotationlist.Count > 0)// create the image with annotaion if annotations present
                        {
                            // The strip is as wide as the photo. Its height depends on the font
                            // size and line count computed in CreateAnnotatedImage.
                            annotatedImg = CreateAnnotatedImage(accesstoken, pictureid, responselinesid, activityname, companylist, sourceImage.Width, sourceImage.Height, annotationlist);
                        }

                        //save image with annotation in 
                        ImageCodecInfo imgCodecInfo;
                        Encoder imgEncoder;
                        EncoderParameters imgEncoderParameters;
                        EncoderParameter imgEncoderParameter;


                        imgCodecInfo = GetEncoderInfo("image/jpeg");
                        imgEncoder = Encoder.Quality;
                        imgEncoderParameters = new EncoderParameters(1);
                        // Quality 95 applies to the in-memory encoding of the composite below, not
                        // to the path-only saves.
                        imgEncoderParameter = new EncoderParameter(imgEncoder, 95L);
                        imgEncoderParameters.Param[0] = imgEncoderParameter;
                        if (annotatedImg != null)//if any annotations present then copy the original image and append the iamge with annotaion to new location
                        {
                            // The canvas is as wide as the photo and as tall as the photo plus the
                            // strip. For example, a 1000x800 photo with a 100-pixel strip gives
                            // 1000x900, with the photo drawn at the top and the strip from y =
                            // 800.
                            Bitmap combinedBMP = new Bitmap(sourceImage.Width, sourceImage.Height + annotatedImg.Height);
                            using (Graphics g = Graphics.FromImage(combinedBMP))
                            {
                                g.DrawImage(sourceImage, 0, 0);
                                g.DrawImage(annotatedImg, 0, sourceImage.Height);
                                g.Save();

                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    combinedBMP.Save(memoryStream, imgCodecInfo, imgEncoderParameters);
                                    // Encoding to memory and decoding again yields an image whose
                                    // own format is JPEG, so the path-only Save below writes a
                                    // JPEG file.
                                    System.Drawing.Image finalImg = System.Drawing.Image.FromStream(memoryStream, true);
                                    if (!Directory.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString()))
                                    {
                                        Directory.CreateDirectory(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString());
                                    }
                                    try
                                    {
                                        // Any earlier annotated file is removed first. A failure
                                        // of this delete is swallowed by the empty catch.
                                        if (File.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename))//sometimes it was throwing exception while deleting the file.
                                        {

                                            File.Delete(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename);

                                        }
                                    }
                                    catch (Exception)
                                    {
                                        //if any excption occurs at file delete no action requried as it will overlap the data and save new file.
                                    }
                                    // If that delete failed and the file is still there, this save
                                    // is skipped and the earlier annotated image remains on disk.
                                    if (!File.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename))
                                    {
                                        finalImg.Save((ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename).Replace('\\', Path.DirectorySeparatorChar));
                                    }
                                    finalImg.Dispose();
                                    result = true;
                                    memoryStream.Close();
                                    memoryStream.Flush();
                                    memoryStream.Dispose();
                                }
                            }

                        }
                        else
                        {
                            // Same replace-then-save sequence as the annotated branch. It writes
                            // the unannotated original, so photos without annotations also get a
                            // file in ImagesWithAnnotations.
                            if (!Directory.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString()))
                            {
                                Directory.CreateDirectory(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString());
                            }
                            try
                            {
                                if (File.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename))//sometimes it was throwing exception while deleting the file.
                                {

                                    File.Delete(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename);
                                }
                            }
                            catch (Exception)
                            {
                                //if any excption occurs at file delete no action requried as it will overlap the data and save new file.
                            }
                            if (!File.Exists(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename))
                            {
                                // Path-only Save writes the source in its own decoded format,
                                // after backslashes are turned into the platform separator.
                                sourceImage.Save((ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + imagename).Replace('\\', Path.DirectorySeparatorChar));
                            }
                            sourceImage.Dispose();
                            result = true;
                        }


                        #endregion

                    }
                }

                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {




                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "imagename:" + imagename + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            return result;
        }

        private System.Drawing.Image CreateAnnotatedImage(string accesstoken, string pictureid, string responselinesid, string activityname, List<string> companylist, int width, int height, List<AnnotationInfo> annotationlist, string userid = "")
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            // Stays null when the list is empty. The caller treats null as no strip.
            Bitmap imagelivenotes = null;
            int _textheight = 0;
            float _max_length_per_line = 60;
            int _noOfLines = 2;// initially 2 lines : one for header and one which is empty
            // _xaxishor is used as the Y of each drawn line, starting 20 pixels down. _xaxisver is
            // the fixed X of 10.
            int _xaxishor = 20;
            int _xaxisver = 10;
            int fontheight = 7;
            // Separator placed between the annotation id and its text on the first line of each
            // annotation.
            string i_string = "-";
            string replaceString = string.Empty;
            int indent = 50;



            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "activityname:" + activityname + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "width:" + width.ToString() + Environment.NewLine +
                        "height:" + height.ToString() + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body

                ////get the size for the font according to height and width of the image
                int fsize = Convert.ToInt32(.019 * Math.Min(width, height));
                // Font size is 1.9% of the shorter side, but not below 7. For example, a 1000x800
                // image gives Convert.ToInt32(15.2) = 15, while a 300x200 image gives 4 and keeps
                // 7.
                if (fsize > fontheight)
                {
                    fontheight = fsize;
                }

                //the spacing we need between 2 lines of annotation
                _textheight = fontheight + 5;

                //belo we get the total length line width allowd for an anotation
                _max_length_per_line = (width / (fontheight));
                // For a width of 1000 and font 15, lines are 15 + 5 = 20 pixels apart. width /
                // fontheight is integer division, giving 66 characters per line. Continuation
                // lines are indented by Convert.ToInt32(19.0) = 19 pixels.
                indent = Convert.ToInt32(width * 0.019);

                //Calculate the no of lines needed for adding text of the annotations
                if (annotationlist.Count > 0)
                {
                    foreach (MELNELIN.eInspection.Entities.AnnotationInfo annotation in annotationlist)
                    {
                        // Each annotation takes ceil(length / 66) lines, using float division. A
                        // 150-character text needs ceil(2.27) = 3 lines, so with the 2 starting
                        // lines the strip is 5 lines, or 5 * 20 = 100 pixels tall.
                        _noOfLines = _noOfLines + Convert.ToInt32(Math.Ceiling((annotation.annotationtext.Length / _max_length_per_line)));
                    }
                    //create a image to add the text of the annotations
                    imagelivenotes = new Bitmap(width, _noOfLines * _textheight);

                    using (Graphics g = Graphics.FromImage(imagelivenotes))
                    {
                        //first set the background to white

                        Rectangle imageSize = new Rectangle(0, 0, width, _noOfLines * _textheight);
                        // A new Bitmap starts transparent. Filling it white gives the strip a
                        // solid background once it is drawn under the photo and encoded as JPEG.
                        g.FillRectangle(Brushes.White, imageSize);

                        //set the font and the colour and sie of the the annotation text

                        Font f = new System.Drawing.Font("Consolas", fontheight);

                        //write text of annotation in image
                        for (int i = 0; i < annotationlist.Count; i++)
                        {
                            // Positions 1 to 9 get " - " and later ones "- ". The test uses the
                            // list position, not the annotation id.
                            i_string = (i + 1) < 10 ? " - " : "- ";
                            PointF pointF1 = new PointF(_xaxisver, _xaxishor);

                            // The first line holds the id, the separator and at most 66 characters
                            // of text. Newlines become spaces so that each DrawString call
                            // produces a single visual line.
                            if (annotationlist[i].annotationtext.Length > _max_length_per_line)
                            {
                                replaceString = annotationlist[i].annotationid + i_string + annotationlist[i].annotationtext.Substring(0, Convert.ToInt32(_max_length_per_line)).Replace('\n', ' ');
                            }
                            else
                            {
                                replaceString = annotationlist[i].annotationid + i_string + annotationlist[i].annotationtext.Replace('\n', ' ');
                            }

                            g.DrawString(replaceString, f, Brushes.Red, pointF1);
                            _xaxishor = _xaxishor + _textheight; //adjust the y axis accroding to the number of line that the text is using
                            // The same line count as the height calculation, so the drawn lines
                            // fit the strip that was allocated.
                            var length = Convert.ToInt32(Math.Ceiling((annotationlist[i].annotationtext.Length / _max_length_per_line)));
                            if (length > 1)//id the annotation text requires more than 1 line of space then add it.
                            {
                                for (int j = 1; j < length; j++)
                                {
                                    // pointF2 takes the Y before the increment below. With
                                    // 20-pixel lines, the 150-character example draws at 20, 40
                                    // and 60, and the next annotation starts at 80.
                                    PointF pointF2 = new PointF(_xaxisver + indent, _xaxishor);
                                    // In the 150-character example, j = 1 takes characters 66 to
                                    // 131 because 132 < 150. j = 2 fails 198 < 150 and takes the
                                    // rest, characters 132 to 149. Continuation lines do not
                                    // repeat the id and start 19 pixels further right.
                                    if (Convert.ToInt32(_max_length_per_line) * j + Convert.ToInt32(_max_length_per_line) < annotationlist[i].annotationtext.Length)
                                    {
                                        replaceString = annotationlist[i].annotationtext.Substring((Convert.ToInt32(_max_length_per_line) * j), Convert.ToInt32(_max_length_per_line)).Replace('\n', ' ');
                                        _xaxishor = _xaxishor + _textheight;//adjust the y axis accroding to the number of line that the text is using
                                    }
                                    else
                                    {
                                        replaceString = annotationlist[i].annotationtext.Substring((Convert.ToInt32(_max_length_per_line) * j)).Replace('\n', ' ');
                                        _xaxishor = _xaxishor + _textheight;//adjust the y axis accroding to the number of line that the text is using
                                    }

                                    g.DrawString(replaceString, f, Brushes.Red, pointF2);
                                }

                            }
                        }
                    }
                }
                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion
            }
            catch (Exception ex)
            {




                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "activityname:" + activityname + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "width:" + width.ToString() + Environment.NewLine +
                        "height:" + height.ToString() + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end

                throw;
            }

            // The bitmap, or null, goes to the caller, which owns it.
            return imagelivenotes;
        }

        /// <summary>
        /// Delete the annotation 
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="pictureid"></param>
        /// <param name="annotationid"></param>
        /// <param name="modifiedby"></param>
        /// <param name="companylist"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool DeleteAnnotations(string accesstoken, string pictureid, string annotationid, string modifiedby, List<string> companylist, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;



            try
            {

                #region log details



                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "annotationid:" + annotationid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion


                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // Only the database rows are removed. The image in ImagesWithAnnotations is not
                // touched by this method.
                if (PictureData.DeleteAnnotations(pictureid, annotationid, modifiedby, companylist, userid) == 0)
                {
                    IsDeleted = false;
                }
                else
                {
                    IsDeleted = true;
                }
                #endregion


                #region Finally

                //// #melneLin_log: Writing End method log


                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {




                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                        "pictureid:" + pictureid + Environment.NewLine +
                        "annotationid:" + annotationid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }


            return IsDeleted;

        }

        /// <summary>
        /// Get Annotations
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="pictureid"></param>
        /// <param name="responselinesid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<MELNELIN.eInspection.Entities.AnnotationInfo> GetAnnotations(string accesstoken, string pictureid, string responselinesid, string formmasterid, List<string> companylist, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            List<MELNELIN.eInspection.Entities.AnnotationInfo> returnlist = new List<MELNELIN.eInspection.Entities.AnnotationInfo>();


            try
            {
                #region log details


                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                       "pictureid:" + pictureid + Environment.NewLine +
                       "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                       "companylist:" + companylist[0] + Environment.NewLine +
                       "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion

                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }

                // Only the first table is mapped. A null DataSet or one with no tables gives an
                // empty list.
                DataSet AnnotationData = PictureData.GetAnnotations(pictureid, responselinesid, formmasterid, companylist, userid);
                if (AnnotationData != null && AnnotationData.Tables.Count > 0)
                {
                    for (int i = 0; i < AnnotationData.Tables[0].Rows.Count; i++)
                    {
                        MELNELIN.eInspection.Entities.AnnotationInfo eachannotation = new MELNELIN.eInspection.Entities.AnnotationInfo();
                        // Ids, texts and coordinates are all copied as text. The text is what
                        // CreateAnnotatedImage later measures and splits into lines.
                        eachannotation.annotationid = AnnotationData.Tables[0].Rows[i]["AnnotationID"].ToString();
                        eachannotation.annotationtext = AnnotationData.Tables[0].Rows[i]["AnnotationText"].ToString();
                        eachannotation.xcoordinates = AnnotationData.Tables[0].Rows[i]["XCoordinates"].ToString();
                        eachannotation.ycoordinates = AnnotationData.Tables[0].Rows[i]["YCoordinates"].ToString();
                        returnlist.Add(eachannotation);
                    }
                }



                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion

            }
            catch (Exception ex)
            {




                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - accesstoken:***" + Environment.NewLine +
                       "pictureid:" + pictureid + Environment.NewLine +
                       "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                       "companylist:" + companylist[0] + Environment.NewLine +
                       "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end

                throw;
            }
            return returnlist;
        }
        /// <summary>
        /// Update Document picture or add new image to document
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="companylist"></param>
        /// <param name="type"></param>
        /// <param name="formmasterid"></param>
        /// <param name="modifiedby"></param>
        /// <param name="documentlist"></param>
        /// <returns></returns>
        public List<MELNELIN.eInspection.Entities.PictureInfo> UpdateDocumentPicture(string responselinesid, List<string> companylist, string type, string formmasterid, string modifiedby, List<DocumentDetails> documentlist, string userid = "")
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;

            List<MELNELIN.eInspection.Entities.PictureInfo> piclist = null;

            try
            {

                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "type:" + type + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion


                #region function body

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }

                // Reads back the current pictures of the response line, either all types or only
                // the requested one. An all request is sent as a single space, and this inner call
                // traces under an empty user id.
                piclist = GetPictureURL(formmasterid, responselinesid, type == "all" ? " " : type, companylist, "");

                // Every picture is compared with every document by exact, case-sensitive file
                // name. Each match re-saves that picture's row with the document's id as the last
                // argument.
                foreach (MELNELIN.eInspection.Entities.PictureInfo picinfo in piclist)
                {
                    string picname = picinfo.PhotoName;
                    foreach (MELNELIN.eInspection.Entities.DocumentDetails documentdetail in documentlist)
                    {
                        if (documentdetail.fileName == picname)// updating photoid for each document imgae.
                        {
                            // The stored fields go back to SavePictures unchanged. modifiedby
                            // fills both the creator and modifier positions, PhotoQuestion sits in
                            // the position SavePictures calls fieldid, and the file type and user
                            // id are empty.
                            PictureData.SavePictures(responselinesid, companylist, picinfo.PhotoName, picinfo.PhotoURL, formmasterid, modifiedby, modifiedby, picinfo.PhotoID, picinfo.PhotoCaption, picinfo.PhotoQuestion, picinfo.Width + "*" + picinfo.Height, string.Empty, string.Empty, picinfo.IsSales, false, Convert.ToString(documentdetail.documentID));
                        }
                    }
                }


                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion
            }

            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "type:" + type + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "companylist:" + companylist[0] + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end


                throw;
            }
            // The list reflects the values read before the updates above.
            return piclist;
        }

        /// <summary>
        /// To remove the Special characters from the file name
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool SetSpecialCharacter(string str)
        {
            // Collapses runs of underscores step by step. For example, _A__B___C_ becomes
            // _A_B__C_, then _A_B_C_, and trimming gives A_B_C.
            if (str.Contains("__"))
            {
                str = str.Replace("__", "_");
                return SetSpecialCharacter(str);
            }
            str = str.TrimStart('_');
            str = str.TrimEnd('_');
            // The cleaned text is handed back through SetName. The method returns false on every
            // path, and picturenameconvention ignores that return value.
            SetName = str;
            return false;
        }


        /// <summary>
        /// Save Videos in DB and File path
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="unitnumber"></param>
        /// <param name="serialno"></param>
        /// <param name="companylist"></param>
        /// <param name="picturedata"></param>
        /// <param name="formmasterid"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="photoid"></param>
        /// <param name="photoname"></param>
        /// <param name="photocaption"></param>
        /// <param name="fieldid"></param>
        /// <param name="dealercode"></param>
        /// <param name="islastchunk"></param>
        /// <param name="isfirstchunk"></param>
        /// <param name="chunknum"></param>
        /// <param name="photoindex"></param>
        /// <returns></returns>
        public Dictionary<string, string> SaveVideos(string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string dealercode, bool islastchunk, bool isfirstchunk, int chunknum, string photoindex, string userid)
        {
            int response;
            MELNELIN.eInspection.Entities.PictureInfo pictureinfo = new MELNELIN.eInspection.Entities.PictureInfo();
            Dictionary<string, string> results = new Dictionary<string, string>();
            bool issaved = false;
            bool isAttachvideos = false;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;// to write in log file
            string ex_oth_param = string.Empty;// to write in log file
            try
            {

                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - userid:" + userid + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "picturedata:" + picturedata + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "createdby:" + createdby + Environment.NewLine +
                         "modifiedby:" + modifiedby + Environment.NewLine +
                         "photoid:" + photoid + Environment.NewLine +
                         "photoname:" + photoname + Environment.NewLine +
                         "photocaption:" + photocaption + Environment.NewLine +
                         "fieldid:" + fieldid + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "islastchunk:" + islastchunk.ToString() + Environment.NewLine +
                         "isfirstchunk:" + isfirstchunk.ToString() + Environment.NewLine +
                         "chunknum:" + chunknum + Environment.NewLine +
                         "photoindex:" + photoindex + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }



                #endregion
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: SaveVideos -write chunk:[" + chunknum + "] , Layer: BUSINESS : ");

                // Each chunk is named like the final video plus _chunknum before the extension.
                // For example, chunk 3 of photo index 2 gives
                // Act_SN_12_3_U_7_45_Left_side_2_3.mp4.
                string name = picturenameconvention(responselinesid, formmasterid, serialno, unitnumber, photocaption, photoindex, "mp4", Convert.ToString(chunknum));


                // WriteChunk stores this call's data as its own file under VIDEO_FILE. Its boolean
                // result decides whether the last chunk may trigger the merge.
                issaved = Loggers.WriteChunk(Constants.VIDEO_FILE + "\\" + name, picturedata);

                if (PictureData == null)
                {
                    PictureData = new MELNELIN.Picture.Data.Picture();
                }
                // Only the last chunk triggers assembly, and only if its own write succeeded.
                // Earlier calls return an empty dictionary, and isfirstchunk is only logged.
                if (islastchunk && issaved)// call saveVideo method after all video chunks have been written to server. 
                {
                    // Rebuilt without the chunk number, which gives the name of the merged file.
                    string contructvidname = picturenameconvention(responselinesid, formmasterid, serialno, unitnumber, photocaption, photoindex, "mp4");

                    // The merged file name and the last chunk's number are handed to
                    // MergeVideoChunk, which combines the chunk files.
                    issaved = Loggers.MergeVideoChunk(Constants.VIDEO_FILE + "\\" + contructvidname, chunknum);
                    if (!issaved)
                    {
                        // A failed merge throws, so no database row is written for the video.
                        throw new IOException("Video chunks could not be merged.");
                    }

                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "After save chunk -Savevideo, Layer: BUSINESS : ");
                    // SaveVideo decides the stored URL: an uploaded link or the local VIDEO_FILE
                    // path.
                    pictureinfo = SaveVideo(picturedata, responselinesid, formmasterid, serialno, unitnumber, createdby, dealercode, companylist, userid, photocaption, photoindex);
                    MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "calling SaveVideos of DAL, Layer: BUSINESS : ");
                    // appconfig was set by the picturenameconvention calls above. Without them it
                    // would still be null on a fresh instance.
                    ApplicationConfig appconfigdt = appconfig.GetApplicationConfiguration(userid, dealercode);
                    // isAttachvideos is true only when both IsAttachVideoLink and IsIDMEnabled
                    // read as true, compared as lower-case text.
                    if (appconfigdt.IsAttachVideoLink.ToString().ToLower() == "true" && appconfigdt.IsIDMEnabled.ToString().ToLower() == "true")
                    {
                        isAttachvideos = true;
                    }
                    // Recorded with file type video and the attach flag computed above. The
                    // returned PhotoId and ImageName use the same keys as SavePictures.
                    response = PictureData.SavePictures(responselinesid, companylist, pictureinfo.PhotoName, pictureinfo.PhotoURL, formmasterid, createdby, modifiedby, photoid, photocaption, fieldid, pictureinfo.Width + "*" + pictureinfo.Height, "video", userid, pictureinfo.IsSales, isAttachvideos, null);

                    results.Add("PhotoId", response.ToString());
                    results.Add("ImageName", pictureinfo.PhotoName);
                }

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "ending of SavePictures of DAL, Layer: BUSINESS : ");
            }
            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - userid:" + userid + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "picturedata:" + picturedata + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "createdby:" + createdby + Environment.NewLine +
                         "modifiedby:" + modifiedby + Environment.NewLine +
                         "photoid:" + photoid + Environment.NewLine +
                         "photoname:" + photoname + Environment.NewLine +
                         "photocaption:" + photocaption + Environment.NewLine +
                         "fieldid:" + fieldid + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "islastchunk:" + islastchunk.ToString() + Environment.NewLine +
                         "isfirstchunk:" + isfirstchunk.ToString() + Environment.NewLine +
                         "chunknum:" + chunknum + Environment.NewLine +
                         "photoindex:" + photoindex + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            return results;
        }

        /// <summary>
        /// Save Video with base 64 to file path on server
        /// </summary>
        /// <param name="base64String"></param>
        private MELNELIN.eInspection.Entities.PictureInfo SaveVideo(string base64String, string responselinesid, string formmasterid, string serialno, string unitnumber, string username, string dealercode, List<string> companylist, string userid, string photocaption = "", string ImageNo = "")
        {
            MELNELIN.eInspection.Entities.PictureInfo pictureinfo = new MELNELIN.eInspection.Entities.PictureInfo();
            DocumentHandler documenthandler = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            string ex_oth_param = string.Empty;
            try
            {

                #region log details


                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {

                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "photocaption:" + photocaption + Environment.NewLine +
                        "ImageNo:" + ImageNo + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }



                #endregion

                #region function body

                // Built without a chunk number, so it matches the merged file produced in
                // SaveVideos.
                string name = picturenameconvention(responselinesid, formmasterid, serialno, unitnumber, photocaption, ImageNo, "mp4");
                System.Collections.Specialized.NameValueCollection appSettings = ConfigurationManager.AppSettings; //read web.congig file
                pictureinfo.PhotoName = name;
                Dictionary<string, string> result;

                ApplicationConfig appconfigdt = appconfig.GetApplicationConfiguration(userid, dealercode);
                // With IsAttachVideoLink true, the merged file is uploaded and the link returned
                // by the upload is stored. Otherwise PhotoURL is the local VIDEO_FILE path.
                if (appconfigdt.IsAttachVideoLink.ToString().ToLower() == "true")
                {
                    string filePath = appSettings["Video"] + "\\" + name;
                    // The whole video is read into memory for the upload. A missing file throws
                    // FileNotFoundException, which is logged and rethrown.
                    byte[] bytes = File.ReadAllBytes(filePath);
                    if (documenthandler == null)
                    {
                        documenthandler = new DocumentHandler();
                    }
                    // IsIDMEnabled chooses IDMUpload over UploadFileToBHL. Both receive the same
                    // file path and bytes.
                    if (appconfigdt.IsIDMEnabled.ToString().ToLower() == "true")// conditional check for IDM 
                    {
                        result = documenthandler.IDMUpload("", dealercode, responselinesid, null, username, filePath, bytes, "file", companylist, "", false);
                    }
                    else
                    {
                        result = documenthandler.UploadFileToBHL("", dealercode, responselinesid, null, username, filePath, bytes, "file", companylist, userid);
                    }
                    // The upload result must contain a key equal to the file name, otherwise this
                    // indexer throws KeyNotFoundException.
                    pictureinfo.PhotoURL = result[name];
                }
                else
                {
                    // The stored value is a server-side path built from VIDEO_FILE, not a URL from
                    // ImageURI.
                    pictureinfo.PhotoURL = Constants.VIDEO_FILE + "\\" + name;
                }

                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {





                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - base64String:" + base64String + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "photocaption:" + photocaption + Environment.NewLine +
                        "ImageNo:" + ImageNo + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, ex_oth_param, ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end


                throw;
            }

            return pictureinfo;

        }

        /// <summary>
        /// Generate PictureName
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="serialno"></param>
        /// <param name="unitnumber"></param>
        /// <param name="photocaption"></param>
        /// <param name="photoindex"></param>
        /// <param name="extension"></param>
        /// <param name="chunknumber"></param>
        /// <returns></returns>
        private string picturenameconvention(string responselinesid, string formmasterid, string serialno, string unitnumber, string photocaption, string photoindex, string extension, string chunknumber = null, string userid = "")
        {
            string contructedname = string.Empty;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;
            try
            {

                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                         "photocaption:" + photocaption + Environment.NewLine +
                         "photoindex:" + photoindex + Environment.NewLine +
                         "extension:" + extension + Environment.NewLine +
                         "chunknumber:" + chunknumber + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body
                // Each listed character becomes an underscore in unitnumber, serialno and
                // photocaption, including spaces, dots and hyphens.
                char[] arr = { '/', ':', '*', '?', '"', '<', '>', '|', '\\', '%', '+', ' ', '#', '&', '{', '}', '^', '-', '[', ']', '~', '@', '`', '.', '|', '!', '=', ';', '(', ')', '\'', '$', ',' };
                // A new configuration object is stored in the field on every call, and SaveVideos
                // and SaveVideo use it after this method returns.
                appconfig = new MELNELIN.Application.Business.ApplicationConfiguration();
                // The activity name is not passed through the character table. It is only cleaned
                // of repeated or edge underscores by SetSpecialCharacter.
                string activityname = appconfig.GetActivityName(formmasterid);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (unitnumber != null)
                    {
                        unitnumber = unitnumber.Replace(arr[i], '_');
                    }
                    if (serialno != null)
                    {
                        serialno = serialno.Replace(arr[i], '_');
                    }
                    if (photocaption != null)
                    {
                        photocaption = photocaption.Replace(arr[i], '_');
                    }
                }
                // responselinesid and photoindex get a lighter cleanup: only characters invalid in
                // file names on this platform, plus backslash, become underscores.
                foreach (char c in Path.GetInvalidFileNameChars().Concat(new[] { '\\' }))
                {
                    if (responselinesid != null)
                    {
                        responselinesid = responselinesid.Replace(c, '_');
                    }
                    if (photoindex != null)
                    {
                        photoindex = photoindex.Replace(c, '_');
                    }
                }
                contructedname = activityname + "_" + serialno + "_" + unitnumber + "_" + responselinesid;
                // A non-empty caption is appended after another underscore. For example, Left side
                // becomes Left_side, giving Act_SN_12_3_U_7_45_Left_side.
                if (photocaption != null && photocaption != "")
                {
                    if (photocaption.Length > 10)
                    {
                        photocaption = new string(photocaption.Take(15).ToArray());
                    }
                    contructedname = contructedname + "_" + photocaption;
                }
                // Collapses runs of underscores and trims them at both ends. For example, an empty
                // serial turns Act__U_7_45 into Act_U_7_45. The result comes back in SetName.
                SetSpecialCharacter(contructedname);
                contructedname = SetName;
                // photoindex and, for video chunks, the chunk number are added after the cleanup,
                // so they are not collapsed. Index 2 gives Act_SN_12_3_U_7_45_Left_side_2.jpg, and
                // chunk 3 gives Act_SN_12_3_U_7_45_Left_side_2_3.mp4.
                if (chunknumber != null)
                {
                    contructedname = contructedname + "_" + photoindex + "_" + chunknumber + "." + extension;
                }
                else
                {
                    contructedname = contructedname + "_" + photoindex + "." + extension;
                }



                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {



                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "serialno:" + serialno + Environment.NewLine +
                         "unitnumber:" + unitnumber + Environment.NewLine +
                         "photocaption:" + photocaption + Environment.NewLine +
                         "photoindex:" + photoindex + Environment.NewLine +
                         "extension:" + extension + Environment.NewLine +
                         "chunknumber:" + chunknumber + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                throw;
            }
            return contructedname;
        }

        /// <summary>
        /// This method will compress and save image in path 
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imgfilepath"></param>
        /// <param name="imgName"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public Dictionary<string, string> CompressAndSaveImage(System.Drawing.Image img, string imgfilepath, string imgName, string userid)
        {
            Dictionary<string, string> result = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;

            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                         "imgName:" + imgName + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }

                #endregion

                #region function body

                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: CompressAndSaveImage, Layer: BUSINESS : ");
                EncoderParameter myEncoderParameterDefault = new EncoderParameter(Encoder.Quality, 100L);// default image saved with best quality.
                // The same quality-100 parameters are also passed to resizeImage. The downscaled
                // copy is therefore written at quality 100 too, and its size reduction comes only
                // from fewer pixels.
                ImageCodecInfo myImageCodecInfo = GetEncoderInfo("image/jpeg");
                EncoderParameters myEncoderParametersDefault = new EncoderParameters(1);
                myEncoderParametersDefault.Param[0] = myEncoderParameterDefault;

                // An existing file of that name is left untouched. Its dimensions are still
                // reported from the image passed in.
                if (!File.Exists(imgfilepath + imgName))// save default image.
                {
                    img.Save((imgfilepath + imgName).Replace('\\', Path.DirectorySeparatorChar), myImageCodecInfo, myEncoderParametersDefault);
                }
                // Creates InspectionImages\CompressedImage when compression is on, so resizeImage
                // can write its copy there.
                if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CompressImage"]) && !Directory.Exists(imgfilepath + "CompressedImage" + "\\"))
                    Directory.CreateDirectory(imgfilepath + "CompressedImage" + "\\");

                if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["CompressImage"]) && !File.Exists(imgfilepath + "\\CompressedImage" + imgName))
                {
                    // img is replaced by what resizeImage returns, which is the new smaller bitmap
                    // when it resized. The height and width returned below, and stored by
                    // SavePictures, are then the copy's.
                    img = resizeImage(img, imgfilepath, imgName, myImageCodecInfo, myEncoderParametersDefault, userid);
                }

                result = new Dictionary<string, string>();
                result.Add("height", img.Height.ToString());
                result.Add("width", img.Width.ToString());
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "scuccess  " + imgfilepath);

                #endregion

                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {



                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "imgName:" + imgName + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "CompressAndSaveImage fail :" + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + imgfilepath);

                throw;

            }
            // Written only after success, since the catch rethrows before reaching this line.
            MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "End Method: CompressAndSaveImage, Layer: BUSINESS : ");
            return result;
        }


        /// <summary>
        /// This method will create a compressed version of original image
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imgfilepath"></param>
        /// <param name="imgName"></param>
        /// <param name="imageCodecInfo"></param>
        /// <param name="encoderParameters"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static Image resizeImage(System.Drawing.Image img, string imgfilepath, string imgName, ImageCodecInfo imageCodecInfo, EncoderParameters encoderParameters, string userid)
        {
            System.Drawing.Image result = null;
            ApplicationConfig appconfigdt = null;
            string methodName = "PictureManager" + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;

            try
            {

                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "imgName:" + imgName + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion

                #region function body

                // Configuration is fetched anew on every call with dealer code 0, so the scaling
                // settings come from that configuration rather than from a specific dealer.
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: resizeImage, Layer: BUSINESS : ");
                // to make sure that the minimum Resolution is maintain
                appconfigdt = new MELNELIN.Application.Business.ApplicationConfiguration().GetApplicationConfiguration(userid, "0");
                // min resolution edge can not be 0 or -ve
                if (!string.IsNullOrEmpty(appconfigdt.ImgScalingFactor) && (Convert.ToInt32(appconfigdt.ImgScalingFactor) > 0) && !string.IsNullOrEmpty(appconfigdt.MinResolutionEdge) && (Convert.ToInt32(appconfigdt.MinResolutionEdge) > 0))
                {
                    // Both settings must parse as positive integers. Otherwise the image is
                    // returned untouched and no copy is written, and non-numeric text throws
                    // FormatException. ImgScalingFactor is a percentage: 50 gives 0.5.
                    double resizePercentage = Convert.ToDouble(appconfigdt.ImgScalingFactor) / 100;
                    int minResolutionEdge = Convert.ToInt32(appconfigdt.MinResolutionEdge);
                    double width = img.Width;
                    double height = img.Height;
                    // Portrait with its short side above the limit: width is scaled by the factor
                    // but not below the limit, and height keeps the ratio. With factor 50 and edge
                    // 800, 3000x4000 becomes 1500x2000, and 1200x1600 becomes 800x1067, since
                    // 1600/1200*800 = 1066.7 rounds to 1067.
                    if (width < height && width > minResolutionEdge)
                    {
                        int newWidth = Math.Max(minResolutionEdge, Convert.ToInt32(resizePercentage * width));
                        int newHeight = Convert.ToInt32(height / width * newWidth);
                        result = resizeAndSaveImage(img, newWidth, newHeight, imgfilepath + "CompressedImage\\" + imgName, imageCodecInfo, encoderParameters, userid);
                    }
                    else if (width > height && height > minResolutionEdge)
                    {
                        // Landscape mirrors the portrait case using height. For example, with
                        // factor 50 and edge 800, 4000x3000 becomes 2000x1500.
                        int newHeight = Math.Max(minResolutionEdge, Convert.ToInt32(resizePercentage * height));
                        int newWidth = Convert.ToInt32(width / height * newHeight);
                        result = resizeAndSaveImage(img, newWidth, newHeight, imgfilepath + "CompressedImage\\" + imgName, imageCodecInfo, encoderParameters, userid);
                    }
                    else//if width == height or width < = minResolutionEdge
                    {
                        // Square images, and images whose short side is at or below the limit, are
                        // written to CompressedImage at full size with the given encoder settings.
                        img.Save((imgfilepath + "CompressedImage\\" + imgName).Replace('\\', Path.DirectorySeparatorChar), imageCodecInfo, encoderParameters);
                        result = img;
                    }
                }
                else
                {
                    // With either setting missing or not positive, no CompressedImage file is
                    // written and the caller keeps the original dimensions.
                    result = img;
                }


                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log
                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

                #endregion

            }
            catch (Exception ex)
            {



                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "imgName:" + imgName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, " resizeImage fail : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + imgfilepath);

                throw;
            }

            MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "End Method: resizeImage, Layer: BUSINESS : ");
            return result;

        }

        /// <summary>
        /// Create a new image and then save it 
        /// </summary>
        /// <param name="image"> original image</param>
        /// <param name="newWidth"> new width for the compressed Picture</param>
        /// <param name="newHeight">  new hight for the compressed image</param>
        /// <param name="imgfilepath"> image path on serve r</param>
        /// <param name="imageCodecInfo"> image encoding for the compressed image</param>
        /// <param name="encoderParameters">image encoding parameter</param>
        /// <param name="userid"> user id</param>
        /// <returns></returns>
        public static Image resizeAndSaveImage(System.Drawing.Image image, int newWidth, int newHeight, string imgfilepath, ImageCodecInfo imageCodecInfo, EncoderParameters encoderParameters, string userid)
        {
            // Created before the try, so invalid sizes such as 0 throw ArgumentException without
            // the exception log below. The bitmap is returned, and the caller owns it.
            Bitmap newImage = new Bitmap(newWidth, newHeight);
            string methodName = "PictureManager" + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strparameters = string.Empty;

            try
            {
                #region log details

                //// #melneLin_log: writing input paramater and some othernecessary values in file when log is enabled and empid is matched to write important log only
                bool isLogEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);// enables log based on this.
                if (isLogEnable)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "newWidth:" + newWidth.ToString() + Environment.NewLine +
                        "newHeight:" + newHeight.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strparameters);
                }


                #endregion
                #region function body
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: resizeAndSaveImage: " + newWidth.ToString() + "*" + newHeight.ToString() + ", Layer: BUSINESS : ");
                using (Graphics graphics = Graphics.FromImage(newImage))
                {
                    //Now we set the quality of our new graphics

                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    // Draws the whole source scaled into the new size. High-quality bicubic
                    // interpolation and half-pixel offset reduce jagged edges when shrinking.
                    graphics.DrawImage(image, 0, 0, newWidth, newHeight);
                }

                // Saved with the codec and parameters passed in, after backslashes in the path are
                // turned into the platform separator.
                newImage.Save(imgfilepath.Replace('\\', Path.DirectorySeparatorChar), imageCodecInfo, encoderParameters);

                #endregion
                #region Finally

                //// #melneLin_log: Writing End method log

                if (isLogEnable)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }


                #endregion

            }
            catch (Exception ex)
            {

                //// #melneLin_log: Writing Exception log
                if (strparameters == string.Empty)
                {
                    strparameters = "Parameters - imgfilepath:" + imgfilepath + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "newWidth:" + newWidth.ToString() + Environment.NewLine +
                        "newHeight:" + newHeight.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strparameters, "", ex.Message, ex.StackTrace);
                //// #melneLin_log: Exception handling log end
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "resizeAndSaveImage fail : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + imgfilepath);

                throw;
            }
            // Returning the new bitmap lets CompressAndSaveImage report the resized width and
            // height.
            return newImage;
        }
    }
}
