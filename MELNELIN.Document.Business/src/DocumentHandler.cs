/*
 * Moves the report, photos and videos of one inspection response into storage and finds them
 * again. There are two stores: shared folders whose paths come from configured templates filled
 * with equipment data, and a document management service reached over HTTP with a bearer token,
 * either directly or by storing document records marked isUploaded false. Entry points load the
 * filled inspection template and the picture lists as needed, fill path or JSON placeholders by
 * text replacement, and return maps from file name to a link or a path. The service token is a
 * static field that CheckValidity refreshes before direct uploads and searches, and
 * IDMdocumentRequest retries once with a fresh token on 401 or 403. Each method logs start and end
 * when tracing is on for the user, and logs its parameters, with tokens masked, on failure.
 */
using System;
using System.Text;
using System.Data;
using System.Net;
using System.IO;
using System.Web;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MELNELIN.Inspection.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Application.Business;
using MELNELIN.Authorization.Business;
using MELNELIN.eInspection.ZensaTra;
using MELNELIN.Template.Data;

namespace MELNELIN.Document.Business
{
    /// <summary>
    /// Each call handles one upload or lookup flow. An instance holds only its data-access object
    /// and its retry counter, while the service token and its refresh time are static and so are
    /// shared by every instance in the process. Only CheckValidity writes the static token.
    /// </summary>
    public class DocumentHandler
    {
        /// <summary>
        /// Inspection data layer used to save and read the per-response upload flags. IDMsearch and
        /// NotifyUploadedStatus recreate it when it is null before use; the upload paths use it as
        /// it is.
        /// </summary>
        private MELNELIN.Inspection.Data.Inspection inspectiondataservice = new MELNELIN.Inspection.Data.Inspection();
        /// <summary>
        /// Bearer token for the document service. Because it is static, a token fetched by one
        /// instance is used by every instance until CheckValidity overwrites it. The senders post
        /// only when it is non-null, and it starts as an empty string.
        /// </summary>
        private static string idmserviceaccesstoken = string.Empty;
        /// <summary>
        /// Set to the local time by CheckValidity each time it stores a token.
        /// </summary>
        private static DateTime idmupdatedate = new DateTime();
        /// <summary>
        /// Prefix of every methodpath. It is joined to the method name with no separator, so
        /// IDMUpload is logged as DocumentHandlerIDMUpload.
        /// </summary>
        private static string className = "DocumentHandler";
        /// <summary>
        /// Per-instance guard in IDMdocumentRequest. A value of 0 allows one token refresh and
        /// retry after a 401 or 403, and 1 means a retry is in progress. Every exit of that method
        /// sets it back to 0.
        /// </summary>
        private int idmrequestcallcount = 0;
        //returns a list of url for report,images and videos. It will attach company name as parameter, activity name(checkin, checkout), equipment details(unit no, serial no, model, service center), and date time 
        //value will also be replaced with actual one on the file path. In case of rental contract, contract no. and equipment activity will also be attached.
        public Dictionary<string, string> UploadFileToBHL(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, byte[] reportfile, string type, List<string> companylist, string userid)
        {
            // Stays null until the first file is written, so the caller gets null rather than an
            // empty map when nothing matched the requested type or no folder was configured. The
            // rental branch replaces it with the helper's result.
            Dictionary<string, string> returnobj = null;
            string fileurl = string.Empty;
            string path = string.Empty;
            string path1 = string.Empty;
            string path2 = string.Empty;
            string extension = string.Empty;

            ApplicationConfig appconfig = null;
            InspectionInfo inspectioninfo = null;
            List<PictureInfo> pictureslist = null;
            List<PictureInfo> videolist = null;
            // These characters are replaced by an underscore in the four equipment fields before
            // the fields go into a folder path. A model CAT 320/D becomes CAT_320_D, so it cannot
            // add a folder level or put an illegal character into a name.
            char[] invalidchars = { '/', ':', '*', '?', '"', '<', '>', '|', '\\', ' ' };

            ApplicationConfiguration appconfigbiz = new ApplicationConfiguration();
            MELNELIN.Template.Data.Template tempbiz = new MELNELIN.Template.Data.Template();

            string searchqueryresponse = string.Empty;

            string entity = string.Empty, rentalcontractno = string.Empty, sessionname = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                // Parameters are logged at start only when tracing is on for this user. Only the
                // first company is written and the token is masked. The company list must hold at
                // least one entry, because companylist[0] is read here and again in the catch.
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    // The start entry carries the parameter text. The end entry below carries
                    // traceresult, which stays empty in this method.
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                appconfig = appconfigbiz.GetApplicationConfiguration(userid, dealercode);


                // A caller that already has the template passes it in; otherwise it is loaded for
                // this response line with an empty form id.
                if (inspectiondata == null)
                {
                    inspectiondata = tempbiz.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid);
                }
                // Both lists come from the picture service before any branching, because the
                // rental helper takes them as arguments. The loops below read their Count, so both
                // must be non-null lists.
                pictureslist = GetPicture("", responselinesid, "image", companylist);
                videolist = GetPicture("", responselinesid, "video", companylist);
                // Only the first row of the first table is read. When there is no row,
                // inspectioninfo stays null and the activity comparison further down throws into
                // the catch.
                if (inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0)
                {
                    inspectioninfo = new InspectionInfo();
                    // The unit number is read only when the equipment was found; otherwise it
                    // stays null and becomes the word UnitNumber below.
                    if (Convert.ToBoolean(inspectiondata.Tables[0].Rows[0]["EquipmentFound"]))
                    {
                        inspectioninfo.UnitNo = inspectiondata.Tables[0].Rows[0]["UnitNo"].ToString();
                    }
                    inspectioninfo.Model = inspectiondata.Tables[0].Rows[0]["Model"].ToString();
                    inspectioninfo.SerialNo = inspectiondata.Tables[0].Rows[0]["SerialNo"].ToString();
                    inspectioninfo.ModifiedDate = Convert.ToDateTime(inspectiondata.Tables[0].Rows[0]["ModifiedOn"]);
                    inspectioninfo.ServiceCenter = inspectiondata.Tables[0].Rows[0]["ServiceCenter"].ToString();
                    // ActivityName holds the form master id as text, and is later compared with
                    // the configured id of each activity.
                    inspectioninfo.ActivityName = inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString();
                    // Empty fields get a fixed word, so a template such as {model} never yields an
                    // empty folder name. Non-empty model, serial and service center are trimmed;
                    // the unit number is not.
                    if (inspectioninfo.UnitNo == null || inspectioninfo.UnitNo == String.Empty)
                        inspectioninfo.UnitNo = "UnitNumber";
                    if (inspectioninfo.Model == null || inspectioninfo.Model == String.Empty)
                        inspectioninfo.Model = "Model";
                    else
                        inspectioninfo.Model = inspectioninfo.Model.Trim();
                    if (inspectioninfo.ServiceCenter == null || inspectioninfo.ServiceCenter == String.Empty)
                        inspectioninfo.ServiceCenter = "ServiceCenter";
                    else
                        inspectioninfo.ServiceCenter = inspectioninfo.ServiceCenter.Trim();
                    if (inspectioninfo.SerialNo == null || inspectioninfo.SerialNo == String.Empty)
                        inspectioninfo.SerialNo = "SerialNumber";
                    else
                        inspectioninfo.SerialNo = inspectioninfo.SerialNo.Trim();
                    // Runs after the defaults, so all four fields are non-null. Each of the ten
                    // characters is replaced in every field.
                    for (int i = 0; i < invalidchars.Length; i++)
                    {
                        inspectioninfo.UnitNo = inspectioninfo.UnitNo.Replace(invalidchars[i], '_');
                        inspectioninfo.Model = inspectioninfo.Model.Replace(invalidchars[i], '_');
                        inspectioninfo.SerialNo = inspectioninfo.SerialNo.Replace(invalidchars[i], '_');
                        inspectioninfo.ServiceCenter = inspectioninfo.ServiceCenter.Replace(invalidchars[i], '_');
                    }
                }

                // A contract number counts only when it is not null and is not 0, empty or
                // undefined; this check does not read the RentalContract setting. When it holds,
                // the rental helper does all the saving and its map is returned.
                if (inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"] != null && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "0"
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != String.Empty && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "undefined")
                {
                    inspectioninfo.RentalContractNo = inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString();
                    // Only the first company is handed over, and it fills {company} in the rental
                    // templates.
                    returnobj = UploadFilesForRentalContract(accesstoken, username, inspectioninfo, appconfig,
                                            pictureslist, videolist, filename, reportfile, type, companylist[0], userid);
                }
                else
                {
                    if (companylist != null && companylist.Count > 0)
                    {
                        // Each company overwrites path1 and path2, so with several companies the
                        // last one decides the folders. For each folder the key with the company
                        // suffix is tried first, and the plain key is the fallback when that one
                        // is absent or blank. TryGetValue sets the out value to null when a key is
                        // absent.
                        foreach (string companyname in companylist)
                        {
                            // appconfig.Activity maps CHECKIN, INSPECTIONIN, INSPECTIONOUT and
                            // CHECKOUT to form master ids. A form that matches none of them leaves
                            // both paths empty, and then nothing is saved.
                            if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["CHECKIN"].Trim())
                            {
                                appconfig.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend_" + companyname, out path1);
                                if (path1 == null || path1.Trim() == string.Empty)
                                {
                                    appconfig.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend", out path1);
                                }
                                appconfig.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend_" + companyname, out path2);
                                if (path2 == null || path2.Trim() == string.Empty)
                                {
                                    appconfig.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend", out path2);
                                }
                            }
                            else if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["INSPECTIONIN"].Trim() || inspectioninfo.ActivityName.Trim() == appconfig.Activity["INSPECTIONOUT"].Trim())
                            {
                                // Inspection in and inspection out share one report template and
                                // one image template.
                                appconfig.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend_" + companyname, out path1);
                                if (path1 == null || path1.Trim() == string.Empty)
                                {
                                    appconfig.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend", out path1);
                                }
                                appconfig.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend_" + companyname, out path2);
                                if (path2 == null || path2.Trim() == string.Empty)
                                {
                                    appconfig.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend", out path2);
                                }

                            }
                            else if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["CHECKOUT"].Trim())
                            {
                                // Checkout has its own pair of templates, looked up the same way
                                // with the company key first and the plain key as fallback.
                                appconfig.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend_" + companyname, out path1);
                                if (path1 == null || path1.Trim() == string.Empty)
                                {
                                    appconfig.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend", out path1);
                                }
                                appconfig.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend_" + companyname, out path2);
                                if (path2 == null || path2.Trim() == string.Empty)
                                {
                                    appconfig.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend", out path2);
                                }
                            }
                        }
                    }
                    // For type file, filename is a full local path. For C:\out\rep.pdf the
                    // extension is pdf, path is C:\out and filename becomes rep.pdf. A name with
                    // no backslash makes Substring(0, -1) throw into the catch.
                    if (type == "file")
                    {
                        extension = filename.Substring(filename.LastIndexOf(".") + 1);
                        path = filename.Substring(0, filename.LastIndexOf("\\"));
                        filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                        string folderpath = String.Empty;
                        // Matching is case-sensitive: mp4 and jpg go to the image folder and pdf
                        // to the report folder. Any other extension, including JPG, leaves
                        // folderpath empty, so nothing is saved or returned.
                        if (extension == "mp4" || extension == "jpg")
                            folderpath = path2;
                        else if (extension == "pdf")
                            folderpath = path1;
                        // Trim is used only for the emptiness test; the untrimmed template is what
                        // gets substituted.
                        if (folderpath != null && folderpath.Trim() != String.Empty)
                        {
                            // The template is lowercased before substitution, so the placeholders
                            // match whatever case was configured and the fixed folder names come
                            // out lowercase, while inserted values keep their case. For example,
                            // reports\{UnitNumber}\{DateTime} with unit AB_12 becomes
                            // reports\AB_12\ followed by the last modification date in dd-MM-yyyy
                            // form. The company is always the first one in the list.
                            folderpath = folderpath.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo).Replace("{model}", inspectioninfo.Model)
                    .Replace("{servicecenter}", inspectioninfo.ServiceCenter).Replace("{company}", companylist[0]).Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));

                            // SaveFile creates the folder if needed and leaves an existing file of
                            // the same name untouched.
                            SaveFile("", reportfile, filename, folderpath, userid);

                            if (returnobj == null)
                            {
                                returnobj = new Dictionary<string, string>();
                            }
                            // The link goes through the transaction service inspection endpoint
                            // with the caller's token, the user name and the url-encoded full
                            // path, rather than pointing at the share.
                            fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                    + "&username=" + username + "&path=" + HttpUtility.UrlEncode(folderpath + "\\" + filename);
                            // Add throws on an existing key, so the same file name returned twice
                            // ends the call through the catch.
                            returnobj.Add(filename, fileurl);
                        }
                    }
                    // Report and all save reportfile under filename in the report folder. Filename
                    // is not split here, so it is used as given, and type all saves it even when
                    // it is not a pdf.
                    if (type == "report" || type == "all")
                    {
                        if (path1 != null && path1.Trim() != string.Empty)
                        {
                            path1 = path1.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo).Replace("{model}", inspectioninfo.Model)
                    .Replace("{servicecenter}", inspectioninfo.ServiceCenter).Replace("{company}", companylist[0]).Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));

                            SaveFile("", reportfile, filename, path1, userid);

                            if (returnobj == null)
                            {
                                returnobj = new Dictionary<string, string>();
                            }
                            fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                    + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path1 + "\\" + filename);
                            returnobj.Add(filename, fileurl);
                        }
                    }
                    // Images and all copy every photo of the response into the image folder. The
                    // block is skipped when no folder is configured or there are no photos.
                    if (type == "images" || type == "all")
                    {
                        if (path2 != null && path2.Trim() != string.Empty && pictureslist.Count > 0)
                        {
                            path2 = path2.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo).Replace("{model}", inspectioninfo.Model)
                    .Replace("{servicecenter}", inspectioninfo.ServiceCenter).Replace("{company}", companylist[0]).Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));

                            if (!Directory.Exists(path2))
                            {
                                Directory.CreateDirectory(path2);
                            }
                            // Names come from PhotoName here, whereas the rental helper and
                            // IDMUpload cut them from PhotoURL.
                            for (int counter = 0; counter < pictureslist.Count; counter++)
                            {
                                string filename1 = pictureslist[counter].PhotoName;

                                // Each photo is loaded from the annotated-images folder and
                                // re-encoded as JPEG in memory, so the stored copy is JPEG
                                // whatever the source format. Backslashes are turned into the
                                // platform separator before loading.
                                Image originalimage = Image.FromFile((ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + filename1).Replace('\\', Path.DirectorySeparatorChar));
                                MemoryStream convertedstream = new MemoryStream();
                                originalimage.Save(convertedstream, ImageFormat.Jpeg);
                                // ToArray copies the buffer before SetLength(0) empties the
                                // stream, so convertedbyte keeps the whole image.
                                byte[] convertedbyte = convertedstream.ToArray();
                                convertedstream.SetLength(0);
                                SaveFile("", convertedbyte, filename1, path2, userid);

                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }
                                fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path2 + "\\" + filename1);
                                // Keys are photo names, so two photos with the same name make Add
                                // throw.
                                returnobj.Add(filename1, fileurl);
                                convertedstream.Close();
                                convertedstream.Flush();
                                convertedstream.Dispose();
                            }
                        }
                    }
                    // Videos go to the same folder template as photos.
                    if (type == "videos" || type == "all")
                    {
                        // When the image block already ran for type all, path2 is already filled,
                        // so this pass only lowercases it again, inserted values included.
                        if (path2 != null && path2.Trim() != string.Empty && videolist.Count > 0)
                        {
                            path2 = path2.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo).Replace("{model}", inspectioninfo.Model)
                    .Replace("{servicecenter}", inspectioninfo.ServiceCenter).Replace("{company}", companylist[0]).Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));
                            if (!Directory.Exists(path2))
                            {
                                Directory.CreateDirectory(path2);
                            }
                            for (int counter = 0; counter < videolist.Count; counter++)
                            {
                                string filename1 = videolist[counter].PhotoName;
                                byte[] vid = new byte[1024];
                                // Video bytes are copied unchanged from the folder in the Video
                                // setting; unlike photos they are not re-encoded.
                                vid = File.ReadAllBytes(ConfigurationManager.AppSettings["Video"].ToString() + "\\" + filename1);
                                SaveFile("", vid, filename1, path2, userid);

                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }
                                fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path2 + "\\" + filename1);
                                returnobj.Add(filename1, fileurl);
                            }
                        }
                    }
                }

                //Log Code Start
                if (traceLog)
                {
                    // The end entry is logged only on success; a failure produces only the
                    // exception entry.
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                // When tracing was off, logstring is still empty here, so the parameters are built
                // now for the exception entry.
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                        
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                // throw without an operand rethrows the same exception and keeps the stack trace
                // from where it was thrown.
                throw;
            }
            // Null when nothing was saved; otherwise one entry per file, keyed by file name.
            return returnobj;
        }

        //it will use specific BHL parameter in case of rental contract. Path will replace activity name(CHECKIN, INSPECTION)
        private Dictionary<string, string> UploadFilesForRentalContract(string accesstoken, string username, InspectionInfo inspectioninfo,
            ApplicationConfig appconfig, List<PictureInfo> pictureslist, List<PictureInfo> videolist, string filename, byte[] reportfile, string type, string company,string userid)
        {
            // Null until something is saved; the caller returns this map unchanged.
            Dictionary<string, string> returnobj = null;
            string fileurl = String.Empty;
            string extension = String.Empty;
            String pathR = String.Empty;
            String pathI = String.Empty;
            string activity = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            // Form master ids 1 and 4 both give CHECKIN, and every other id gives INSPECTION. The
            // word fills the {activity} placeholder of the rental templates.
            if (inspectioninfo.ActivityName == "1")
                activity = "CHECKIN";
            else if (inspectioninfo.ActivityName == "4")
                activity = "CHECKIN";
            else
                activity = "INSPECTION";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                // Logs the single company under the companylist label used by the other methods.
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "companylist:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                pathR = ConfigurationManager.AppSettings["RentalContractBHLReport"].ToString();
                // Rental templates come from app settings, not from the per-company activity
                // configuration. AppSettings gives null for an absent key, so ToString then throws
                // into the catch.
                pathI = ConfigurationManager.AppSettings["RentalContractBHLImages"].ToString();
                // Same split as in the caller: the extension picks the template, and only the part
                // after the last backslash is used as the saved name.
                if (type == "file")
                {
                    extension = filename.Substring(filename.LastIndexOf(".") + 1);
                    string path1 = filename.Substring(0, filename.LastIndexOf("\\"));
                    filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                    string path = string.Empty;
                    if (extension == "mp4" || extension == "jpg")
                        path = pathI;
                    else if (extension == "pdf")
                        path = pathR;
                    if (path != null && path.Trim() != string.Empty)
                    {
                        // Rental templates use {rentalcontractno} and {activity} instead of
                        // {servicecenter} and {datetime}. After lowercasing,
                        // rent\{RentalContractNo}\{Activity} with contract R7 and CHECKIN becomes
                        // rent\R7\CHECKIN.
                        path = path.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo)
                        .Replace("{model}", inspectioninfo.Model).Replace("{rentalcontractno}", inspectioninfo.RentalContractNo).Replace("{company}", company).Replace("{activity}", activity);
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // The folder exists by now, so SaveFile only writes the file, and it keeps
                        // an existing file of that name.
                        SaveFile("", reportfile, filename, path, userid);
                        if (returnobj == null)
                        {
                            returnobj = new Dictionary<string, string>();
                        }
                        fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + filename);
                        returnobj.Add(filename, fileurl);
                    }
                }
                // Checked before substitution, so an empty setting skips the report entirely.
                if (pathR != String.Empty)
                {
                    if (type == "report" || type == "all")
                    {
                        // Report and all save reportfile under filename as given.
                        pathR = pathR.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo)
                        .Replace("{model}", inspectioninfo.Model).Replace("{rentalcontractno}", inspectioninfo.RentalContractNo).Replace("{company}", company).Replace("{activity}", activity);
                        if (!Directory.Exists(pathR))
                        {
                            Directory.CreateDirectory(pathR);
                        }
                        SaveFile("", reportfile, filename, pathR, userid);
                        if (returnobj == null)
                        {
                            returnobj = new Dictionary<string, string>();
                        }
                        fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(pathR + "\\" + filename);
                        returnobj.Add(filename, fileurl);
                    }
                }
                // Photos and videos share the image template.
                if (pathI != String.Empty)
                {
                    if (type == "images" || type == "all")
                    {
                        // Filled before the photo count is checked, so for type all the video
                        // block below receives an already filled path.
                        pathI = pathI.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo)
                        .Replace("{model}", inspectioninfo.Model).Replace("{rentalcontractno}", inspectioninfo.RentalContractNo).Replace("{company}", company).Replace("{activity}", activity);
                        // With no photos nothing is saved, although pathI has already been filled.
                        if (pictureslist.Count > 0)
                        {
                            if (!Directory.Exists(pathI))
                            {
                                Directory.CreateDirectory(pathI);
                            }
                            for (int counter = 0; counter < pictureslist.Count; counter++)
                            {
                                // The photo name is everything after the first '=' of PhotoURL, so
                                // a URL ending in ?file=p1.jpg gives p1.jpg. With no '=' IndexOf
                                // gives -1, and the whole URL is used.
                                string filename1 = pictureslist[counter].PhotoURL.Substring(pictureslist[counter].PhotoURL.IndexOf('=') + 1);
                                // Re-encoded to JPEG in memory, as in UploadFileToBHL.
                                Image originalimage = Image.FromFile((ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + filename1).Replace('\\', Path.DirectorySeparatorChar));
                                MemoryStream convertedstream = new MemoryStream();
                                originalimage.Save(convertedstream, ImageFormat.Jpeg);
                                byte[] convertedbyte = convertedstream.ToArray();
                                convertedstream.SetLength(0);
                                SaveFile("", convertedbyte, filename1, pathI, userid);
                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }
                                fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(pathI + "\\" + filename1);
                                returnobj.Add(filename1, fileurl);
                                convertedstream.Close();
                                convertedstream.Flush();
                                convertedstream.Dispose();
                            }
                        }
                    }
                    if (type == "videos" || type == "all")
                    {
                        // This is a second substitution on pathI when type is all; the
                        // placeholders are gone by then, so only the lowercasing has an effect.
                        pathI = pathI.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo).Replace("{serialnumber}", inspectioninfo.SerialNo)
                        .Replace("{model}", inspectioninfo.Model).Replace("{rentalcontractno}", inspectioninfo.RentalContractNo).Replace("{company}", company).Replace("{activity}", activity);
                        if (videolist.Count > 0)
                        {
                            if (!Directory.Exists(pathI))
                            {
                                Directory.CreateDirectory(pathI);
                            }
                            for (int counter = 0; counter < videolist.Count; counter++)
                            {
                                // Videos use PhotoName directly and are copied byte for byte from
                                // the Video folder.
                                string filename1 = videolist[counter].PhotoName;
                                byte[] vid = new byte[1024];
                                vid = File.ReadAllBytes(ConfigurationManager.AppSettings["Video"].ToString() + "\\" + filename1);
                                SaveFile("", vid, filename1, pathI, userid);
                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }
                                fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(pathI + "\\" + filename1);
                                returnobj.Add(filename1, fileurl);
                            }
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "companylist:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                // Besides the usual exception log, the error goes to the shared performance log
                // before it is rethrown.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in UploadFilesForRentalContract, Layer: BUSINESS : " + ex.Message + " StackTrace : " + ex.StackTrace, 0);
                throw;
            }

            return returnobj;
        }

        //upload the file to IDM, it will upload the report at first, images will be uploaded as corresponding to payload.
        public Dictionary<string, string> IDMUpload(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata, string username, string filename, byte[] reportfile, string type, List<string> companylist, string userid, bool uploadbyjob = false)
        {
            #region Variable Declaration
            // Null until the first entry. Job-mode entries map to transaction-service links to
            // local files, and direct uploads map to the URL the document service returned.
            Dictionary<string, string> returnobj = null;
            ApplicationConfig appconfig = null;
            List<PictureInfo> pictureslist = null;
            List<PictureInfo> videolist = null;

            uploadDocument jsonobj = new uploadDocument();
            ApplicationConfiguration appconfigbiz = new ApplicationConfiguration();
            AuthorizationManager authmanagerbiz = new AuthorizationManager();
            JSONHelper jsonhelper = new JSONHelper();
            MELNELIN.Template.Data.Template templatebiz = new MELNELIN.Template.Data.Template();
            List<DataList> attrbutesmappingdata = null;
            RentalContract rentalcontractbizobj = null;
            string rentalcontractnumber = string.Empty; RentalLines rentalline = null; string returnstatus = string.Empty;
            string rentalcontracticname = string.Empty, urlname = string.Empty;
            string documentsessionname = string.Empty;
            string documentpathname = string.Empty;
            StringBuilder jsonobjstring = new StringBuilder();
            string extension = string.Empty;
            string filecategory = string.Empty;
            string entityname = string.Empty;
            List<DocumentDetails> documentlist = null;
            List<WorkFlowInfo> workflowdetails = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            #endregion
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "uploadbyjob:" + uploadbyjob.ToString() + Environment.NewLine +
                         "companyList:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                appconfig = appconfigbiz.GetApplicationConfiguration(userid, dealercode);


                // Loaded only when the caller did not pass a template.
                if (inspectiondata == null)
                {
                    inspectiondata = templatebiz.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid);
                }
                // These reads assume the template has a row in its first table; an empty result
                // throws here into the catch.
                string unitno = inspectiondata.Tables[0].Rows[0]["UnitNo"].ToString();
                bool equipmentfound = Convert.ToBoolean(inspectiondata.Tables[0].Rows[0]["EquipmentFound"]);
                // The serial feeds the SR- fallback that is used for the unit token when no
                // equipment was found.
                string serialno = inspectiondata.Tables[0].Rows[0]["SerialNo"] == null ? string.Empty : inspectiondata.Tables[0].Rows[0]["SerialNo"].ToString();
                // Rental filing needs both the RentalContract setting reading true and a usable
                // contract number (not null, 0, empty or undefined). Otherwise documents go under
                // the EquipmentData session.
                if (appconfig.RentalContract.ToString().ToLower() == "true" && inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"] != null && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "0"
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != String.Empty && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "undefined")
                {
                    entityname = "RentalContract";

                    // Default entity type, used when no workflow entry matches this form.
                    urlname = "RentalContractLines";
                    workflowdetails = authmanagerbiz.GetWorkFlowDetails(dealercode, true, userid);
                    // The first workflow entry whose FormMasterID equals this response's form id
                    // supplies the session name that later fills <%EntityType%>.
                    for (int counter = 0; counter < workflowdetails.Count; counter++)
                    {
                        string formmasterid = inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString();
                        int productionformmaster = workflowdetails[counter].FormMasterID;
                        if (formmasterid == productionformmaster.ToString())
                        {
                            urlname = workflowdetails[counter].IDMSession;
                            break;
                        }
                    }
                    rentalline = new RentalLines();
                    rentalcontractnumber = inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString();
                    if (rentalcontractbizobj == null)
                    {
                        rentalcontractbizobj = new RentalContract();
                    }
                    // Contract lines are fetched for the first company only.
                    var response = rentalcontractbizobj.GetRentalContractLines(rentalcontractnumber, 0, 0, "", "", "", "", "", companylist[0], userid);
                    // Each level of the reply is null-checked before the line array is read. A
                    // reply without lines leaves rentalline as it was created above.
                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].rentalContractLine != null)
                    {
                        rentalline = new RentalLines();
                        for (int counter = 0; counter < response.DataArea[0].rentalContractLine.Length; counter++)
                        {
                            // A line matches when its rental unit number equals the unit number
                            // exactly. With several matches the last one wins; with none,
                            // PositionNo and SequenceNo keep their initial values from
                            // RentalLines. A null position or sequence becomes an empty string.
                            if (response.DataArea[0].rentalContractLine[counter].rentalUnitNumber == unitno)
                            {
                                rentalline.PositionNo = response.DataArea[0].rentalContractLine[counter].rentalPositionNumber == null ? "" : response.DataArea[0].rentalContractLine[counter].rentalPositionNumber;
                                rentalline.SequenceNo = response.DataArea[0].rentalContractLine[counter].rentalSequenceNumber == null ? "" : response.DataArea[0].rentalContractLine[counter].rentalSequenceNumber;
                            }
                        }
                    }
                }
                else
                    entityname = "EquipmentData";
                // The performance log gets the response id and the job-mode setting before any
                // upload work.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -"+ responselinesid + "(EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() +") , Layer: BUSINESS ,UserID = " + userid, 0);
                // A fresh token is fetched only when job mode is off. In job mode the report,
                // image and video blocks queue documents instead of posting, and the file branch
                // is steered by uploadbyjob instead of by this setting.
                if (appconfig.EnableIDMUploadByJob.ToString().ToLower() != "true")
                {
                    CheckValidity(userid);
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + "IDM Access Token) , Layer: BUSINESS ,UserID = " + userid, 0);
                }
                // The attribute mapping is requested per session, dealer and product. Its entries
                // become the document's entity name, ACL and attributes, whose values may contain
                // the <%...%> tokens that are filled below.
                string jsonstringforgettingattributemapping = JSONHelper.DictionaryToJson(
                    new Dictionary<string, string>
                    { 
                        { "session", entityname },
                        { "dealercode", dealercode },
                        {"product","eInspection" } 
                    }
                    );

                // The mapping endpoint is the IDMservice setting plus getattrmapping, and its JSON
                // reply is turned into the mapping list.
                attrbutesmappingdata = JSONHelper.ConvertJsonStringToDataList(new RestClient(ConfigurationManager.AppSettings["IDMservice"] + "getattrmapping", HttpVerb.POST, jsonstringforgettingattributemapping).MakeRequest());

                // Form master id 1 files as CHECKIN, 4 as CHECKOUT and every other id as
                // EINSPECTION. The value fills <%FileCategory%> and, in job mode, decides whether
                // the service-order report folder is used.
                if (inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString() == "1")
                    filecategory = "CHECKIN";
                else if (inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString() == "4")
                    filecategory = "CHECKOUT";
                else
                    filecategory = "EINSPECTION";
                // Type file: filename is a full path that is split into folder and bare name, and
                // reportfile holds its bytes.
                if (type == "file")
                {
                    var reportfilebase64String = Convert.ToBase64String(reportfile);
                    documentpathname = filename.Substring(0, filename.LastIndexOf("\\"));
                    filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                    // The request object carries the bare name and the BASE64STRING marker;
                    // everything else is filled by text replacement after serializing.
                    uploadDocument jsonrequestobj = createJsonObjectForFileUpload(attrbutesmappingdata, filename, userid);
                    extension = filename.Substring(filename.LastIndexOf(".") + 1);
                    // Double quotes become single quotes before the tokens are filled. The unit
                    // token gets the trimmed unit number when equipment was found, else SR- plus
                    // the serial, so serial 88X gives SR-88X. <%Sales%> is removed.
                    jsonobjstring = new StringBuilder(JSONHelper.JsonSerializer<uploadDocument>(
                        jsonrequestobj).ToString())
                         .Replace('"', '\'')
                        .Replace("<%UnitNo%>", (equipmentfound ? unitno.Trim() : "SR-" + serialno))
                        .Replace("<%FileType%>", extension.Trim())
                        .Replace("<%FileCategory%>", filecategory.Trim())
                        .Replace("<%ActivityId%>", responselinesid)
                        .Replace("<%Company%>", companylist[0])
                        .Replace("<%Sales%>", ""); 
                    // Rental tokens are filled only when a contract number was found, and
                    // <%ReturnSequence%> is always 0.
                    if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                    {
                        jsonobjstring = jsonobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                            .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                            .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                    }
                    // This branch is steered by the uploadbyjob argument, while the report, image
                    // and video blocks are steered by the EnableIDMUploadByJob setting.
                    if (uploadbyjob == true)
                    {
                        Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(IDMUpload by eTools JOB:" + type + " upload, EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                        //savedocument
                        if (documentlist == null)
                        {
                            documentlist = new List<DocumentDetails>();
                        }
                        // Job mode posts nothing. The document is queued with isUploaded false,
                        // its source folder and the filled attribute text, which still holds the
                        // BASE64STRING marker. SaveDocument stores the queue at the end.
                        DocumentDetails doc = new DocumentDetails()
                        {
                            fileName = filename,
                            filePath = documentpathname,
                            fileAttributeObj = jsonobjstring.ToString(),
                            isUploaded = false,
                            createdDate = DateTime.UtcNow.ToString(),
                            transactionNo = responselinesid,
                            status = "",
                            message = "",
                            applicationName = "einspection",
                            tenantCode = Convert.ToString(dealercode),
                            userName = username,
                            userId = userid,
                            sentAck = false
                        };
                        documentlist.Add(doc);
                        if (returnobj == null)
                        {
                            returnobj = new Dictionary<string, string>();
                        }
                        // Link to the file in its source folder, through the transaction service.
                        string fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(documentpathname + "\\" + filename);
                        returnobj.Add(filename, fileurl);
                    }
                    else
                    {
                        // Direct upload: the marker is replaced by the base64 of reportfile, so
                        // the whole file travels inside the JSON body.
                        jsonobjstring = jsonobjstring.Replace("BASE64STRING", reportfilebase64String);
                        if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                        {
                            jsonobjstring = jsonobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                                .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                                .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                        }
                        // Posting needs a non-null static token; with null nothing is sent and no
                        // entry is added.
                        if (idmserviceaccesstoken != null)
                        {
                            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "IDMUpload :Report upload ,EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + " Layer: BUSINESS , UserID: " + userid, 0);
                            // Creates items with checkout disabled; %24 is the encoded $ of the
                            // $checkout parameter.
                            string queryResponse = IDMdocumentRequest(idmserviceaccesstoken, jsonobjstring.ToString(), ConfigurationManager.AppSettings["IDMinforservice"].ToString() + "items?%24checkout=false", true);
                            List<Item> resp = JSONHelper.JsonDeserialize<List<Item>>(queryResponse);
                            // A null or empty item list raises an ApplicationException, which the
                            // outer catch logs and rethrows.
                            if (queryResponse != null && resp != null && resp.Count > 0)
                            {
                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }

                                // Only an item with the same file name is used, and only its first
                                // resource. The break ends the inner loop after one pass, so the
                                // URL is added only when that first resource also has the same
                                // name.
                                foreach (Item itemobj in resp)
                                {
                                    if (itemobj.filename == filename)
                                    {
                                        foreach (Re respobj in itemobj.resrs.res)
                                        {

                                            if (respobj.filename == filename)
                                            {
                                                returnobj.Add(filename, respobj.url);
                                            }
                                            break;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // This ends the whole call: the outer catch logs it and rethrows,
                                // so the caller gets no map.
                                throw new ApplicationException("Document not get uploaded");
                            }

                        }
                    }
                }
                // Report and all treat filename as a bare name, and the extension is whatever
                // follows its last dot.
                if (type == "report" || type == "all")
                {
                    var reportfilebase64String = Convert.ToBase64String(reportfile);
                    uploadDocument jsonrequestobj = createJsonObjectForFileUpload(attrbutesmappingdata, filename, userid);
                    extension = filename.Substring(filename.LastIndexOf(".") + 1);
                    jsonobjstring = new StringBuilder(JSONHelper.JsonSerializer<uploadDocument>(
                        jsonrequestobj).ToString())
                         .Replace('"', '\'')
                        .Replace("<%UnitNo%>", (equipmentfound ? unitno.Trim() : "SR-" + serialno))
                        .Replace("<%FileType%>", extension.Trim())
                        .Replace("<%FileCategory%>", filecategory.Trim())
                        .Replace("<%ActivityId%>", responselinesid)
                        .Replace("<%Company%>", companylist[0])
                        .Replace("<%Sales%>", ""); ;
                    if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                    {
                        jsonobjstring = jsonobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                            .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                            .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                    }
                    // Job mode writes the report to the local report folder and queues it. A
                    // setting value other than true or false neither queues nor uploads the
                    // report.
                    if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "true")
                    {
                        Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(IDMUpload by eTools JOB:" + type + " upload, EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                        // The local report root comes from the InspectionReport setting, which
                        // Deletefiles and IDMlinkTopath also use.
                        string path = ConfigurationManager.AppSettings["InspectionReport"].ToString();
                        // An EINSPECTION with a service order number goes to the
                        // ReportWithServiceOrder subfolder, the same subfolder IDMsearch links to
                        // for form 2 with a service order.
                        if (filecategory == "EINSPECTION" && inspectiondata.Tables[0].Rows[0]["ServiceOrderNo"] != null && inspectiondata.Tables[0].Rows[0]["ServiceOrderNo"].ToString() != "")
                        {
                            path = path + "\\ReportWithServiceOrder";
                        }
                        // SaveFile keeps an existing file of this name, so the queued entry then
                        // points at the earlier bytes.
                        SaveFile("", reportfile, filename, path, userid);
                        //savedocument
                        if (documentlist == null)
                        {
                            documentlist = new List<DocumentDetails>();
                        }
                        // Same queued fields as in the file branch, except that the path is the
                        // local report folder and createdDate uses local time.
                        DocumentDetails doc = new DocumentDetails()
                        {
                            fileName = filename,
                            filePath = path,
                            fileAttributeObj = jsonobjstring.ToString(),
                            isUploaded = false,
                            createdDate = DateTime.Now.ToString(),
                            transactionNo = responselinesid,
                            status = "",
                            message = "",
                            applicationName = "einspection",
                            tenantCode = Convert.ToString(dealercode),
                            userName = username,
                            userId = userid,
                            sentAck = false
                        };
                        documentlist.Add(doc);
                        if (returnobj == null)
                        {
                            returnobj = new Dictionary<string, string>();
                        }
                        string fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + filename);
                        returnobj.Add(filename, fileurl);
                    }
                    else if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "false")
                    {
                        jsonobjstring = jsonobjstring.Replace("BASE64STRING", reportfilebase64String);
                        if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                        {
                            jsonobjstring = jsonobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                                .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                                .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                        }
                        // Same post and response handling as in the file branch, with the same
                        // need for a non-null token.
                        if (idmserviceaccesstoken != null)
                        {

                            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "IDMUpload :Report upload ,EnableIDMUploadByJob: " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + " Layer: BUSINESS , UserID = " + userid, 0);
                            string queryResponse = IDMdocumentRequest(idmserviceaccesstoken, jsonobjstring.ToString(), ConfigurationManager.AppSettings["IDMinforservice"].ToString() + "items?%24checkout=false", true);
                            List<Item> resp = JSONHelper.JsonDeserialize<List<Item>>(queryResponse);
                            if (queryResponse != null && resp != null && resp.Count > 0)
                            {
                                if (returnobj == null)
                                {
                                    returnobj = new Dictionary<string, string>();
                                }

                                foreach (Item itemobj in resp)
                                {
                                    if (itemobj.filename == filename)
                                    {
                                        foreach (Re respobj in itemobj.resrs.res)
                                        {

                                            if (respobj.filename == filename)
                                            {
                                                returnobj.Add(filename, respobj.url);
                                            }
                                            break;
                                        }
                                    }
                                }
                                // Saved only after a successful response. IDMsearch reads these
                                // flags to choose between search results and local links.
                                inspectiondataservice.SaveIDMUploadStatus(responselinesid, filename, "Report", true, userid);
                            }
                            else
                            {
                                throw new ApplicationException("Document not get uploaded");
                            }

                        }

                    }

                }


                // Photos for every mode come from the picture service at this point, and the list
                // is kept for the picture update at the end.
                if (type == "images" || type == "all")
                {
                    pictureslist = GetPicture("", responselinesid, "image", companylist);
                    if (pictureslist.Count > 0)
                    {
                        for (int counter = 0; counter < pictureslist.Count; counter++)
                        {
                            // The name is the part after the first '=' of PhotoURL, as in the
                            // rental folder upload.
                            string filename1 = pictureslist[counter].PhotoURL.Substring(pictureslist[counter].PhotoURL.IndexOf('=') + 1);
                            string jsonimageobjstring = string.Empty;
                            extension = filename1.Substring(filename1.LastIndexOf(".") + 1);
                            // Photo and video payloads keep their double quotes, unlike the report
                            // payload. <%Sales%> becomes Sales for sales photos; for the rest,
                            // String.Replace with a null new value removes the token.
                            jsonimageobjstring = JSONHelper.JsonSerializer<uploadDocument>(
                                createJsonObjectForFileUpload(attrbutesmappingdata, filename1, userid)).ToString()
                                .Replace("<%UnitNo%>", (equipmentfound ? unitno.Trim() : "SR-" + serialno))
                                .Replace("<%FileType%>", extension.Trim())
                                .Replace("<%FileCategory%>", filecategory.Trim())
                                .Replace("<%ActivityId%>", responselinesid)
                                .Replace("<%Sales%>", pictureslist[counter].IsSales ? "Sales" : null)
                                .Replace("<%Company%>", companylist[0]);

                            if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                            {
                                jsonimageobjstring = jsonimageobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                                    .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                                    .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                            }
                            // In job mode only photos without an eToolsDocumentID are queued, and
                            // continue skips the direct upload. A photo that already has an id
                            // falls through, fails the false test below and is left alone.
                            if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "true")
                            {
                                if (pictureslist[counter].eToolsDocumentID == null || pictureslist[counter].eToolsDocumentID == "")
                                {

                                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(IDMUpload by eTools JOB:" + type + " upload, EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                                    //savedocument
                                    if (documentlist == null)
                                    {
                                        documentlist = new List<DocumentDetails>();
                                    }
                                    // Queued with the annotated-images folder as its path, which
                                    // is where the direct upload also reads it.
                                    DocumentDetails doc = new DocumentDetails()
                                    {
                                        fileName = filename1,
                                        filePath = ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString(),
                                        fileAttributeObj = jsonimageobjstring.ToString(),
                                        isUploaded = false,
                                        createdDate = DateTime.Now.ToString(),
                                        transactionNo = responselinesid,
                                        status = "",
                                        message = "",
                                        applicationName = "einspection",
                                        tenantCode = Convert.ToString(dealercode),
                                        userName = username,
                                        userId = userid,
                                        sentAck = false
                                    };
                                    documentlist.Add(doc);
                                    if (returnobj == null)
                                    {
                                        returnobj = new Dictionary<string, string>();
                                    }
                                    string fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                            + "&username=" + username + "&path=" + HttpUtility.UrlEncode(ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + filename1);
                                    returnobj.Add(filename1, fileurl);
                                    continue;
                                }
                            }
                            // Each photo has its own try, so a failed upload is written to a
                            // per-response log file and the loop moves on. A failed report, by
                            // contrast, ends the whole call.
                            if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "false")
                            {
                                try
                                {
                                    // Without a token nothing is sent for this photo and no error
                                    // is raised.
                                    if (idmserviceaccesstoken != null)
                                    {
                                        // Re-encoded to JPEG before base64 encoding, as in the
                                        // folder uploads.
                                        Image originalimage = Image.FromFile((ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + filename1).Replace('\\', Path.DirectorySeparatorChar));
                                        MemoryStream convertedstream = new MemoryStream();
                                        originalimage.Save(convertedstream, ImageFormat.Jpeg);
                                        byte[] convertedbyte = convertedstream.ToArray();
                                        convertedstream.SetLength(0);
                                        var encodedString = Convert.ToBase64String(convertedbyte);
                                        Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "IDMUpload : " + counter + ")Image upload , EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + " Layer: BUSINESS , UserID= " + userid, 0);
                                        // jsonimageobjstring is rebuilt for each photo, so the
                                        // marker is still present for this replace.
                                        jsonimageobjstring = jsonimageobjstring.Replace("BASE64STRING", encodedString);
                                        string queryResponse = IDMdocumentRequest(idmserviceaccesstoken, jsonimageobjstring, ConfigurationManager.AppSettings["IDMinforservice"].ToString() + "items?%24checkout=false", true);
                                        List<Item> resp = JSONHelper.JsonDeserialize<List<Item>>(queryResponse);
                                        if (queryResponse != null && resp != null && resp.Count > 0)
                                        {
                                            if (returnobj == null)
                                            {
                                                returnobj = new Dictionary<string, string>();
                                            }

                                            foreach (Item itemobj in resp)
                                            {
                                                if (itemobj.filename == filename1)
                                                {
                                                    foreach (Re respobj in itemobj.resrs.res)
                                                    {

                                                        if (respobj.filename == filename1)
                                                        {
                                                            returnobj.Add(filename1, respobj.url);
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                            // Marks images as uploaded for this response after
                                            // each successful photo.
                                            inspectiondataservice.SaveIDMUploadStatus(responselinesid, filename1, "Image", true, userid);
                                        }
                                        else
                                        {
                                            throw new ApplicationException("Document not get uploaded");
                                        }
                                        convertedstream.Close();
                                        convertedstream.Flush();
                                        convertedstream.Dispose();
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    // Logged to a file named after the response id in the
                                    // performance folder; the exception is not rethrown.
                                    Loggers.WriteIDMUploadImageLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + responselinesid + ".txt", "Error in IDMUpload \n file name:" + filename1 + "\n Layer: BUSINESS : " + Ex.Message + "\n StackTrace : " + Ex.StackTrace + "\n", 0);
                                }
                            }
                        }
                    }
                }


                // Videos follow the photo logic, using PhotoName and the Video folder instead of
                // PhotoURL and the annotated-images folder.
                if (type == "videos" || type == "all")
                {
                    videolist = GetPicture("", responselinesid, "video", companylist);
                    if (videolist.Count > 0)
                    {
                        for (int counter = 0; counter < videolist.Count; counter++)
                        {
                            string filename1 = videolist[counter].PhotoName;
                            string jsonvideoobjstring = string.Empty;
                            extension = filename1.Substring(filename1.LastIndexOf(".") + 1);
                            jsonvideoobjstring = JSONHelper.JsonSerializer<uploadDocument>(
                                createJsonObjectForFileUpload(attrbutesmappingdata, filename1, userid)).ToString()
                                .Replace("<%UnitNo%>", (equipmentfound ? unitno.Trim() : "SR-" + serialno))
                                .Replace("<%FileType%>", extension.Trim())
                                .Replace("<%FileCategory%>", filecategory.Trim())
                                .Replace("<%ActivityId%>", responselinesid)
                                .Replace("<%Sales%>", videolist[counter].IsSales ? "Sales" : null)
                                .Replace("<%Company%>", companylist[0]);
                            if (rentalline != null && rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                            {
                                jsonvideoobjstring = jsonvideoobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber)
                                    .Replace("<%PositionNo%>", rentalline.PositionNo).Replace("<%SequenceNo%>", rentalline.SequenceNo)
                                    .Replace("<%EntityType%>", urlname).Replace("<%ReturnSequence%>", "0");
                            }
                            if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "true")
                            {
                                if (videolist[counter].eToolsDocumentID == null || videolist[counter].eToolsDocumentID == "")
                                {

                                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(IDMUpload by eTools JOB:" + type + " upload, EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                                    //savedocument
                                    if (documentlist == null)
                                    {
                                        documentlist = new List<DocumentDetails>();
                                    }
                                    DocumentDetails doc = new DocumentDetails()
                                    {
                                        fileName = filename1,
                                        filePath = ConfigurationManager.AppSettings["Video"].ToString(),
                                        fileAttributeObj = jsonvideoobjstring.ToString(),
                                        isUploaded = false,
                                        createdDate = DateTime.Now.ToString(),
                                        transactionNo = responselinesid,
                                        status = "",
                                        message = "",
                                        applicationName = "einspection",
                                        tenantCode = Convert.ToString(dealercode),
                                        userName = username,
                                        userId = userid,
                                        sentAck = false
                                    };
                                    documentlist.Add(doc);
                                    if (returnobj == null)
                                    {
                                        returnobj = new Dictionary<string, string>();
                                    }
                                    string fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                            + "&username=" + username + "&path=" + HttpUtility.UrlEncode(ConfigurationManager.AppSettings["Video"].ToString() + "\\" + filename1);
                                    returnobj.Add(filename1, fileurl);
                                    continue;
                                }
                            }
                            if (appconfig.EnableIDMUploadByJob.ToString().ToLower() == "false")
                            {
                                try
                                {
                                    if (idmserviceaccesstoken != null)
                                    {
                                        // The whole video is read and sent base64-encoded inside
                                        // the JSON body, which is about a third larger, so a 30 MB
                                        // video needs a body of about 40 MB. Out-of-memory or
                                        // aborted-request errors here are caught by this inner
                                        // catch and only logged.
                                        byte[] videodata = File.ReadAllBytes(@ConfigurationManager.AppSettings["Video"].ToString() + "\\" + filename1);
                                        var encodedString = Convert.ToBase64String(videodata);
                                        Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "IDMUpload : " + counter + ")Video upload , EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + "Layer: BUSINESS , UserID: " + userid, 0);
                                        jsonvideoobjstring = jsonvideoobjstring.Replace("BASE64STRING", encodedString);
                                        string queryResponse = IDMdocumentRequest(idmserviceaccesstoken, jsonvideoobjstring, ConfigurationManager.AppSettings["IDMinforservice"].ToString() + "items?%24checkout=false", true);
                                        List<Item> resp = JSONHelper.JsonDeserialize<List<Item>>(queryResponse);
                                        if (queryResponse != null && resp != null && resp.Count > 0)
                                        {
                                            if (returnobj == null)
                                            {
                                                returnobj = new Dictionary<string, string>();
                                            }

                                            foreach (Item itemobj in resp)
                                            {
                                                if (itemobj.filename == filename1)
                                                {
                                                    foreach (Re respobj in itemobj.resrs.res)
                                                    {

                                                        if (respobj.filename == filename1)
                                                        {
                                                            returnobj.Add(filename1, respobj.url);
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                            // Marks videos as uploaded for this response.
                                            inspectiondataservice.SaveIDMUploadStatus(responselinesid, filename1, "Video", true, userid);
                                        }
                                        else
                                        {
                                            throw new ApplicationException("Document not get uploaded");
                                        }
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    // Same per-response log file as for photos; the loop continues
                                    // with the next video.
                                    Loggers.WriteIDMUploadImageLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + responselinesid + ".txt", "Error in IDMUpload \n file name:" + filename1 + "\n Layer: BUSINESS : " + Ex.Message + "\n StackTrace : " + Ex.StackTrace + "\n", 0);
                                }
                            }
                        }
                    }
                }
                // Queued documents are stored only when uploadbyjob is true. After SaveDocument
                // fills each documentID, the picture service receives the ids when photos or
                // videos were fetched and the type is neither report nor filename.
                if (uploadbyjob == true)
                {
                    if (documentlist != null && documentlist.Count > 0)
                    {
                        // SaveDocument returns the same list with documentID set on each entry.
                        documentlist = SaveDocument(documentlist, userid);
                        if (type != "report" && type != "filename")
                        {
                            if ((pictureslist != null && pictureslist.Count > 0) || (videolist != null && videolist.Count > 0))
                            {
                                // The type loses its last letter, so images becomes image and
                                // videos becomes video. The form id is read from the template row
                                // again.
                                UpdateDocumentPicture(responselinesid, companylist, type.Substring(0, type.Length - 1), inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString(), username, documentlist, userid);
                            }
                        }
                    }
                }

                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                #region Error/DebugTracing

                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "uploadbyjob:" + uploadbyjob.ToString() + Environment.NewLine +
                         "companyList:" + companylist[0].ToString() + Environment.NewLine;

                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in IDMUpload, Layer: BUSINESS : " + ex.Message + " StackTrace : " + ex.StackTrace, 0);
                // Out-of-memory and canceled-request messages reach the caller as a too-large-file
                // error, and any other exception is rethrown unchanged. Failures of a single photo
                // or video upload never get here, because their loops catch them.
                if (ex.Message != null)
                {
                    if (ex.Message.Contains("Out of memory") || ex.Message.Contains("The request was aborted: The request was canceled.") || ex.Message.Contains("System.OutOfMemoryException"))
                    {
                        throw new Exception("File is too large to upload on Document Management");
                    }
                }
                throw;
                #endregion
            }
            // Null when no entry was added, for example when the token was null or every photo
            // failed.
            return returnobj;
        }

        //get the url of each file type requested for: from IDM when the upload status says it was uploaded, otherwise from the local storage
        public Dictionary<string, string> IDMsearch(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, string fileform, List<string> companylist, string userid = "")
        {
            // Gets local links for kinds that are not yet uploaded and search results for kinds
            // that are.
            Dictionary<string, string> returnobj = new Dictionary<string, string>();
            // Holds photo or video search results before they are merged into returnobj.
            Dictionary<string, string> returnobject = new Dictionary<string, string>();

            ApplicationConfig appconfig = null;
            uploadDocument jsonobj = new uploadDocument();
            ApplicationConfiguration appconfigbiz = new ApplicationConfiguration();
            JSONHelper jsonhelper = new JSONHelper();
            MELNELIN.Template.Data.Template templatebiz = new MELNELIN.Template.Data.Template();
            string searchqueryresponse = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            string extension = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                        
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End


                if (fileform == "filename" || fileform == "report")
                {
                    // filename and report take the extension from the name, so rep.pdf gives pdf.
                    // images and videos fix it to jpg and mp4, and all leaves it empty.
                    extension = filename.Substring(filename.LastIndexOf(".") + 1);
                }
                else if (fileform == "images")
                {
                    extension = "jpg";
                }
                else if (fileform == "videos")
                {
                    extension = "mp4";
                }
                // report, images and videos search by extension, and filename searches by name.
                // Any other fileform, such as all, is marked allfiles and sent as fileextension.
                string searchby = string.Empty;
                if (fileform == "report" || fileform == "images" || fileform == "videos")
                    searchby = "fileextension";
                else if (fileform == "filename")
                    searchby = "name";
                else
                    searchby = "allfiles";
                appconfig = appconfigbiz.GetApplicationConfiguration(userid, dealercode);
                bool isreportuploaded = false;
                bool isphotouploaded = false;
                bool isvideouploaded = false;
                bool issocreated = false;
                int formmasterid = 0;
                bool isphotoexist = false;
                bool isvideoexist = false;
                // Recreated if null before the status read.
                if (this.inspectiondataservice == null)
                {
                    this.inspectiondataservice = new MELNELIN.Inspection.Data.Inspection();
                }
                // The flags come from the first status row. Without a row every flag stays false,
                // and every requested kind gets a local link.
                DataSet uploadstatus = inspectiondataservice.GetIDMUploadStatusbyTransation(responselinesid);
                if (uploadstatus != null && uploadstatus.Tables.Count > 0 && uploadstatus.Tables[0].Rows.Count > 0)
                {
                    isreportuploaded = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsReportUploaded"]);
                    isphotouploaded = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsPhotoUploaded"]);
                    isvideouploaded = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsVideoUploaded"]);
                    issocreated = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsSOCreated"]);
                    formmasterid = Convert.ToInt16(uploadstatus.Tables[0].Rows[0]["FormMasterId"]);
                    isphotoexist = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsPhotoExist"]);
                    isvideoexist = Convert.ToBoolean(uploadstatus.Tables[0].Rows[0]["IsVideoExist"]);
                }
                // The report is resolved for report, all or a pdf file name.
                if (fileform == "report" || fileform == "all" || (fileform == "filename" && extension == "pdf"))
                {
                    if (!isreportuploaded)
                    {
                        string path = ConfigurationManager.AppSettings["InspectionReport"].ToString();
                        // A report of form master id 2 with a service order is linked in the
                        // ReportWithServiceOrder subfolder.
                        if (issocreated && formmasterid == 2)
                        {
                            path = path + "\\ReportWithServiceOrder";
                        }
                        // The link is built from filename, so for report and all the caller must
                        // pass the report name.
                        string fileurl1 = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + filename);
                        returnobj.Add(filename, fileurl1);
                    }
                    else
                    {
                        // Search results replace the whole map. Photo and video results found
                        // later are merged into it with Add, which throws on a repeated name.
                        returnobj = SearchOnIDM(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, appconfig, searchby == "allfiles" ? "fileextension" : searchby, extension, companylist);
                    }
                }
                // Photos are resolved for images, all or a jpg file name.
                if (fileform == "images" || fileform == "all" || (fileform == "filename" && extension == "jpg"))
                {
                    if (!isphotouploaded)
                    {
                        // Not yet uploaded: a list request links every photo by PhotoName in the
                        // annotated-images folder, and a single jpg name links only that name.
                        if (fileform == "images" || fileform == "all")
                        {
                            List<PictureInfo> pictureslist = null;
                            pictureslist = GetPicture("", responselinesid, "image", companylist);
                            for (int counter = 0; counter < pictureslist.Count; counter++)
                            {
                                string path = ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString();
                                string name = pictureslist[counter].PhotoName;
                                string fileurl1 = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + name);
                                returnobj.Add(name, fileurl1);
                            }
                        }
                        else if (fileform == "filename")
                        {
                            string path = ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString();
                            string fileurl1 = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                    + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + filename);
                            returnobj.Add(filename, fileurl1);

                        }
                    }
                    else
                    {
                        // Uploaded photos are searched with extension jpg, whatever was computed
                        // above.
                        returnobject = SearchOnIDM(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, appconfig, searchby == "allfiles" ? "fileextension" : searchby, "jpg", companylist);
                        // Merged entry by entry, because the report results may already be in
                        // returnobj.
                        if (returnobject != null && returnobject.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> item in returnobject)
                            {
                                returnobj.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                if (fileform == "videos" || fileform == "all" || (fileform == "filename" && extension == "mp4"))
                {
                    if (!isvideouploaded)
                    {
                        // Same pattern for videos, using the Video folder and mp4.
                        if (fileform == "videos" || fileform == "all")
                        {
                            List<PictureInfo> videolist = null;
                            videolist = GetPicture("", responselinesid, "video", companylist);

                            for (int counter = 0; counter < videolist.Count; counter++)
                            {
                                string path = ConfigurationManager.AppSettings["Video"].ToString();
                                string name = videolist[counter].PhotoName;
                                string fileurl1 = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                        + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + name);
                                returnobj.Add(name, fileurl1);
                            }
                        }
                        else if (fileform == "filename")
                        {
                            string path = ConfigurationManager.AppSettings["Video"].ToString();
                            string fileurl1 = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                    + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path + "\\" + filename);
                            returnobj.Add(filename, fileurl1);
                        }
                    }
                    else
                    {
                        returnobject = SearchOnIDM(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, appconfig, searchby == "allfiles" ? "fileextension" : searchby, "mp4", companylist);
                        if (returnobject != null && returnobject.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> item in returnobject)
                            {
                                returnobj.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends

            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring ="Parameters - "+ 
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Keys are file names; values are either service URLs or transaction-service links.
            return returnobj;

        }

        //Search the file on IDM on the basis of searchby type- name, file extension and rental contract, we will get the list of url of the file searched.
        //i.e name as "etool-INSPECTION-679-abc"
        //i.e file extension as jpg
        //i.e rental contract would be with activity name as INSPECTIONIN
        public Dictionary<string, string> SearchOnIDM(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, ApplicationConfig appconfig, string searchby, string extension, List<string> companylist, string userid = "")
        {
            MELNELIN.Template.Data.Template templatebiz = new MELNELIN.Template.Data.Template();
            string session = string.Empty;
            string rentalcontractnumber = string.Empty;
            string activityname = string.Empty;
            Dictionary<string, string> returnobj = new Dictionary<string, string>();
            List<SearchDataItem> querymappinglist = null;
            string searchqueryresponse = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            string urlname = string.Empty;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "searchby:" + searchby + Environment.NewLine +
                         "extension:" + extension + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                if (inspectiondata == null)
                {
                    inspectiondata = templatebiz.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid);
                }

                // A rental search needs the RentalContract setting reading true and a usable
                // contract number. The session name selects which search mapping the service
                // returns.
                if (appconfig.RentalContract.ToString().ToLower() == "true" && inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"] != null && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "0"
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != String.Empty && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "undefined")
                {
                    session = "RentalContract";
                    rentalcontractnumber = inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString();
                    // Here the entity type comes from the template's IDMSession column, whereas
                    // IDMUpload takes it from the workflow list.
                    if (inspectiondata.Tables[0].Rows[0]["IDMSession"] != null)
                    {
                        urlname = inspectiondata.Tables[0].Rows[0]["IDMSession"].ToString();
                    }
                    else
                    {
                        urlname = "RentalContractLines";
                    }
                }
                else
                    session = "EquipmentData";

                // A new token is fetched on every search. CheckValidity logs and swallows its own
                // failures, so the search may then run with the previous token.
                CheckValidity(userid); //Check Validity of IDM service access token
                // The unit token is built as in IDMUpload: the trimmed unit number when equipment
                // was found, else SR- plus the serial.
                string unitno = inspectiondata.Tables[0].Rows[0]["UnitNo"].ToString();
                bool equipmentfound = Convert.ToBoolean(inspectiondata.Tables[0].Rows[0]["EquipmentFound"]);
                string serialno = inspectiondata.Tables[0].Rows[0]["SerialNo"] == null ? string.Empty : inspectiondata.Tables[0].Rows[0]["SerialNo"].ToString();

                // Same category mapping as in IDMUpload: 1 is CHECKIN, 4 is CHECKOUT, and anything
                // else is EINSPECTION.
                if (inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString() == "1")
                    activityname = "CHECKIN";
                else if (inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString() == "4")
                    activityname = "CHECKOUT";
                else
                    activityname = "EINSPECTION";

                // The search mapping depends on searchby, session, dealer and product.
                string jsonstringforgettingsearcquerymapping = JSONHelper.DictionaryToJson(
                    new Dictionary<string, string>
                    { 
                        { "searchby", searchby },
                        { "session", session },
                        { "dealercode", dealercode },
                        { "product","eInspection" }
                    }
                    );

                // The mapping endpoint is the IDMservice setting plus getsearchquerymapping.
                querymappinglist = JSONHelper.ConvertJsonStringToSearchDataItem(new RestClient(ConfigurationManager.AppSettings["IDMservice"] + "getsearchquerymapping", HttpVerb.POST, jsonstringforgettingsearcquerymapping).MakeRequest());

                // Every '/' in the serialized request becomes a space and every double quote
                // becomes a single quote before the tokens are filled. Inserted values such as the
                // file name therefore keep their slashes and quotes.
                string jsonobjstring = JSONHelper.JsonSerializer<SearchDocumentRequest>(createJsonObjectForFileSearch(querymappinglist, userid)).ToString()
                                        .Replace('/', ' ')
                                        .Replace('"', '\'')
                                        .Replace("<%UnitNo%>", (equipmentfound ? unitno.Trim() : "SR-" + serialno))
                                        .Replace("<%FileType%>", extension.Trim())
                                        .Replace("<%FileCategory%>", activityname.Trim())
                                        .Replace("<%ActivityId%>", responselinesid)
                                        .Replace("<%Company%>", companylist[0])
                                        .Replace("<%FileName%>", filename);

                // Rental tokens are filled only for rental searches.
                if (rentalcontractnumber != null && rentalcontractnumber != String.Empty)
                {
                    jsonobjstring = jsonobjstring.Replace("<%RentalContractNo%>", rentalcontractnumber);
                    jsonobjstring = jsonobjstring.Replace("<%EntityType%>", urlname);
                }
                // With a null token nothing is posted, and the empty response string goes to the
                // deserializer.
                if (idmserviceaccesstoken != null)
                {
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "IDMsearch :Fetch IDM , Layer: BUSINESS", 0);
                    // Asks for at most 1000 items starting at offset 0, with the total count
                    // included.
                    searchqueryresponse = IDMdocumentRequest(idmserviceaccesstoken, jsonobjstring, ConfigurationManager.AppSettings["IDMinforservice"].ToString() + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, userid);
                }
                SearchDocumentResponse QueryResponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(searchqueryresponse);
                // The converter logs and swallows its own errors, and returns null when the search
                // count is zero.
                returnobj = SearchObjectToURLListconvertor(QueryResponse, userid);

                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "searchby:" + searchby + Environment.NewLine +
                         "extension:" + extension + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Null when the search found nothing.
            return returnobj;
        }

        //It constructs the url of a file stored on BHL based on specific format. Format would be based on the equipment activity
        //Format defined on AppConfig. Return a list of url for each file type(report, image, video) based on what file type requested for
        //Since url on BHL is not dynamic, it does not require to make a WCF call, and just construct base on information we have
        //at this moment
        public Dictionary<string, string> BHLsearch(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, string fileform, List<string> companylist, string userid = "")
        {
            Dictionary<string, string> returnobj = null;
            string fileurl = string.Empty;
            ApplicationConfig appconfig = null;
            List<PictureInfo> pictureslist = null;
            List<PictureInfo> videolist = null;

            uploadDocument jsonobj = new uploadDocument();
            ApplicationConfiguration appconfigbiz = new ApplicationConfiguration();
            JSONHelper jsonhelper = new JSONHelper();
            MELNELIN.Template.Data.Template templatebiz = new MELNELIN.Template.Data.Template();
            string session = string.Empty, rentalcontractlinename = string.Empty, returnstatus = string.Empty, urlname = string.Empty;
            string path = string.Empty, pathr = string.Empty, pathi = string.Empty, pathv = string.Empty;
            InspectionInfo inspectioninfo = null;
            // Same character set as in UploadFileToBHL, so fields are cleaned the same way as when
            // that method saved the files.
            char[] invalidchars = { '/', ':', '*', '?', '"', '<', '>', '|', '\\', ' ' };
            string model = string.Empty;
            string unitnumber = string.Empty;
            string extension = string.Empty;
            string serialnumber = string.Empty;
            string servicecenter = string.Empty;
            string pathname = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            string activity = string.Empty;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End



                appconfig = appconfigbiz.GetApplicationConfiguration(userid, dealercode);


                if (inspectiondata == null)
                {
                    inspectiondata = templatebiz.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid);
                }
                // Same field defaults and cleaning as in UploadFileToBHL. With no template row,
                // inspectioninfo stays null and the activity read below throws into the catch.
                if (inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0)
                {
                    inspectioninfo = new InspectionInfo();
                    if (Convert.ToBoolean(inspectiondata.Tables[0].Rows[0]["EquipmentFound"]))
                    {
                        inspectioninfo.UnitNo = inspectiondata.Tables[0].Rows[0]["UnitNo"].ToString();
                    }
                    inspectioninfo.Model = inspectiondata.Tables[0].Rows[0]["Model"].ToString();
                    inspectioninfo.SerialNo = inspectiondata.Tables[0].Rows[0]["SerialNo"].ToString();
                    inspectioninfo.ModifiedDate = Convert.ToDateTime(inspectiondata.Tables[0].Rows[0]["ModifiedOn"]);
                    inspectioninfo.ServiceCenter = inspectiondata.Tables[0].Rows[0]["ServiceCenter"].ToString();
                    inspectioninfo.ActivityName = inspectiondata.Tables[0].Rows[0]["FormMasterID"].ToString();
                    if (inspectioninfo.UnitNo == null || inspectioninfo.UnitNo == String.Empty)
                        inspectioninfo.UnitNo = "UnitNumber";
                    if (inspectioninfo.Model == null || inspectioninfo.Model == String.Empty)
                        inspectioninfo.Model = "Model";
                    else
                        inspectioninfo.Model = inspectioninfo.Model.Trim();
                    if (inspectioninfo.ServiceCenter == null || inspectioninfo.ServiceCenter == String.Empty)
                        inspectioninfo.ServiceCenter = "ServiceCenter";
                    else
                        inspectioninfo.ServiceCenter = inspectioninfo.ServiceCenter.Trim();
                    if (inspectioninfo.SerialNo == null || inspectioninfo.SerialNo == String.Empty)
                        inspectioninfo.SerialNo = "SerialNumber";
                    else
                        inspectioninfo.SerialNo = inspectioninfo.SerialNo.Trim();
                    for (int i = 0; i < invalidchars.Length; i++)
                    {
                        inspectioninfo.UnitNo = inspectioninfo.UnitNo.Replace(invalidchars[i], '_');
                        inspectioninfo.Model = inspectioninfo.Model.Replace(invalidchars[i], '_');
                        inspectioninfo.SerialNo = inspectioninfo.SerialNo.Replace(invalidchars[i], '_');
                        inspectioninfo.ServiceCenter = inspectioninfo.ServiceCenter.Replace(invalidchars[i], '_');
                    }
                }

                // Both 1 and 4 give CHECKIN for the {activity} token, as in the rental folder
                // upload.
                if (inspectioninfo.ActivityName == "1")
                    activity = "CHECKIN";
                else if (inspectioninfo.ActivityName == "4")
                    activity = "CHECKIN";
                else
                    activity = "INSPECTION";

                // Both lists are loaded up front so the image and video blocks can list names.
                pictureslist = GetPicture("", responselinesid, "image", companylist);
                videolist = GetPicture("", responselinesid, "video", companylist);
                // Rental inspections take both templates from app settings. Other inspections pick
                // per-company templates by activity, and the last company wins, as in
                // UploadFileToBHL.
                if (appconfig.RentalContract.ToString().ToLower() == "true" && inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"] != null && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "0"
                    && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != String.Empty && inspectiondata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "undefined")
                {
                    pathr = ConfigurationManager.AppSettings["RentalContractBHLReport"].ToString();
                    pathi = ConfigurationManager.AppSettings["RentalContractBHLImages"].ToString();
                    session = "RentalContract";
                }
                else
                {
                    session = "EquipmentData";
                    if (companylist != null && companylist.Count > 0)
                    {
                        foreach (string companyname in companylist)
                        {
                            if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["CHECKIN"].Trim())
                            {
                                appconfig.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend_" + companyname, out pathr);
                                if (pathr == null || pathr.Trim() == string.Empty)
                                {
                                    appconfig.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend", out pathr);
                                }
                                appconfig.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend_" + companyname, out pathi);
                                if (pathi == null || pathi.Trim() == string.Empty)
                                {
                                    appconfig.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend", out pathi);
                                }
                            }
                            else if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["INSPECTIONIN"].Trim() || inspectioninfo.ActivityName.Trim() == appconfig.Activity["INSPECTIONOUT"].Trim())
                            {
                                appconfig.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend_" + companyname, out pathr);
                                if (pathr == null || pathr.Trim() == string.Empty)
                                {
                                    appconfig.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend", out pathr);
                                }
                                appconfig.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend_" + companyname, out pathi);
                                if (pathi == null || pathi.Trim() == string.Empty)
                                {
                                    appconfig.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend", out pathi);
                                }
                            }
                            else if (inspectioninfo.ActivityName.Trim() == appconfig.Activity["CHECKOUT"].Trim())
                            {
                                appconfig.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend_" + companyname, out pathr);
                                if (pathr == null || pathr.Trim() == string.Empty)
                                {
                                    appconfig.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend", out pathr);
                                }
                                appconfig.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend_" + companyname, out pathi);
                                if (pathi == null || pathi.Trim() == string.Empty)
                                {
                                    appconfig.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend", out pathi);
                                }
                            }
                        }
                    }
                }
                // file holds the extension only for fileform filename, and it picks which single
                // kind is resolved.
                string file = "";
                if (fileform == "filename")
                {
                    file = filename.Substring(filename.LastIndexOf(".") + 1);
                }
                // Returned as it is. The values are raw folder paths joined with a name, not
                // links; BHLpathTolink turns them into links.
                returnobj = new Dictionary<string, string>();
                if (fileform == "report" || fileform == "all" || (fileform == "filename" && file == "pdf"))
                {
                    // The report path uses filename as given, so report and all need the report's
                    // name.
                    if (pathr != null && pathr.Trim() != string.Empty)
                    {
                        // Same lowercase-then-fill rule as in UploadFileToBHL, including the first
                        // company and the dd-MM-yyyy date.
                        pathr = pathr.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo)
                                            .Replace("{serialnumber}", inspectioninfo.SerialNo)
                                            .Replace("{model}", inspectioninfo.Model)
                                            .Replace("{servicecenter}", inspectioninfo.ServiceCenter)
                                            .Replace("{company}", companylist[0])
                                            .Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));
                        // For rental templates the second ToLower also lowercases the values
                        // inserted by the first pass.
                        if (session == "RentalContract")
                        {
                            pathr = pathr.ToLower().Replace("{rentalcontractno}", inspectioninfo.RentalContractNo)
                                                .Replace("{activity}", activity);
                        }
                        // Folder and name are joined with a backslash, so reports\AB_12 plus
                        // rep.pdf gives reports\AB_12\rep.pdf.
                        path = pathr + "\\" + filename;
                        returnobj.Add(filename, path);
                    }
                }
                if (fileform == "videos" || fileform == "all" || (fileform == "filename" && file == "mp4"))
                {
                    if (pathi != null && pathi.Trim() != string.Empty)
                    {
                        // The template is filled only when there are videos.
                        if (videolist.Count > 0)
                        {
                            pathi = pathi.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo)
                                            .Replace("{serialnumber}", inspectioninfo.SerialNo)
                                            .Replace("{model}", inspectioninfo.Model)
                                            .Replace("{servicecenter}", inspectioninfo.ServiceCenter)
                                            .Replace("{company}", companylist[0])
                                            .Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));
                            if (session == "RentalContract")
                            {
                                pathi = pathi.ToLower().Replace("{rentalcontractno}", inspectioninfo.RentalContractNo)
                                                    .Replace("{activity}", activity);
                            }

                        }
                        // videos lists every video, and filename adds the one given name. With all
                        // no entry is added here, and the same holds for images below, so all
                        // yields only the report path.
                        if (fileform == "videos")
                        {
                            for (int counter = 0; counter < videolist.Count; counter++)
                            {
                                string name = videolist[counter].PhotoName;
                                path = pathi + "\\" + name;
                                returnobj.Add(name, path);
                            }
                        }
                        else if (fileform == "filename")
                        {
                            path = pathi + "\\" + filename;
                            returnobj.Add(filename, path);
                        }
                    }
                }
                if (fileform == "images" || fileform == "all" || (fileform == "filename" && file == "jpg"))
                {
                    if (pathi != null && pathi.Trim() != string.Empty)
                    {
                        // When the video block has already filled pathi, this pass only lowercases
                        // it again.
                        if (pictureslist.Count > 0)
                        {
                            pathi = pathi.ToLower().Replace("{unitnumber}", inspectioninfo.UnitNo)
                                                .Replace("{serialnumber}", inspectioninfo.SerialNo)
                                                .Replace("{model}", inspectioninfo.Model)
                                                .Replace("{servicecenter}", inspectioninfo.ServiceCenter)
                                                .Replace("{company}", companylist[0])
                                                .Replace("{datetime}", inspectioninfo.ModifiedDate.ToString("dd-MM-yyyy"));
                            if (session == "RentalContract")
                            {
                                pathi = pathi.ToLower().Replace("{rentalcontractno}", inspectioninfo.RentalContractNo)
                                                    .Replace("{activity}", activity);
                            }

                        }
                        if (fileform == "images")
                        {
                            for (int counter = 0; counter < pictureslist.Count; counter++)
                            {
                                string name = pictureslist[counter].PhotoName;
                                path = pathi + "\\" + name;
                                returnobj.Add(name, path);
                            }
                        }
                        else if (fileform == "filename")
                        {
                            path = pathi + "\\" + filename;
                            returnobj.Add(filename, path);
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnobj;

        }

        //Construct a download url for each BHL file path. Returns a list of url for each file type requested for
        public Dictionary<string, string> BHLpathTolink(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, string fileform, List<string> companylist, string userid = "")
        {
            // Holds the raw paths from BHLsearch.
            Dictionary<string, string> returnobj = null;
            Dictionary<string, string> returnobject = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                returnobj = BHLsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, fileform, companylist, userid);
                // BHLsearch returns a map whenever it returns normally; an empty map leaves
                // returnobject null.
                if (returnobj.Count > 0)
                {
                    returnobject = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, string> path in returnobj)
                    {
                        string fileurl = string.Empty;
                        // Each path is url-encoded into a transaction-service link carrying the
                        // caller's token and user name.
                        fileurl = ConfigurationManager.AppSettings["TransactionService"].ToString() + "inspection?accesstoken=" + accesstoken
                                + "&username=" + username + "&path=" + HttpUtility.UrlEncode(path.Value);
                        returnobject.Add(path.Key, fileurl);
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Null when BHLsearch found nothing.
            return returnobject;

        }

        //Search a file on IDM on the basis of search provided, download it into the local report or image folder and return the local path.
        public Dictionary<string, string> IDMlinkTopath(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata,
            string username, string filename, string fileform, List<string> companylist, string userid = "")
        {
            byte[] getdata = null;
            Dictionary<string, string> returnobj = null;
            Dictionary<string, string> returnobject = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";

            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                returnobject = new Dictionary<string, string>();
                // Reports and named files are first looked for in the InspectionReport root. A
                // local hit is returned as that path, and no search is made.
                if (fileform == "report" || fileform == "filename")
                {
                    if (System.IO.File.Exists(ConfigurationManager.AppSettings["InspectionReport"].ToString() + "\\" + filename))
                    {
                        returnobject.Add(filename, ConfigurationManager.AppSettings["InspectionReport"].ToString() + "\\" + filename);
                    }
                    else
                    {
                        // Not local: IDMsearch returns service URLs for uploaded kinds and
                        // transaction-service links otherwise.
                        returnobj = IDMsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, fileform, companylist, userid);
                    }
                }
                else
                {
                    returnobj = IDMsearch(accesstoken, dealercode, responselinesid, inspectiondata, username, filename, fileform, companylist, userid);
                }
                // Both kinds of link are downloaded the same way. Only report, images and pdf or
                // jpg names are handled below, so videos and all produce no entry.
                if (returnobj != null && returnobj.Count > 0)
                {
                    string path1 = "";
                    string extension = "";

                    if (fileform == "filename")
                    {
                        extension = filename.Substring(filename.LastIndexOf(".") + 1);
                    }
                    // For a report only the last URL in the map is kept, downloaded and saved
                    // under filename.
                    if (fileform == "report" || (fileform == "filename" && extension == "pdf"))
                    {
                        string url = string.Empty;
                        foreach (var path in returnobj)
                        {
                            // UrlEncode here and UrlDecode at download cancel out, so the URL is
                            // fetched exactly as returned.
                            url = HttpUtility.UrlEncode(path.Value);
                        }
                        // Downloads land in the InspectionReport root, the same folder that was
                        // checked before searching.
                        path1 = ConfigurationManager.AppSettings["InspectionReport"].ToString();
                        if (!System.IO.File.Exists(path1))
                        {
                            using (System.Net.WebClient client = new System.Net.WebClient())
                            {
                                // These ServicePointManager settings are process-wide, so later
                                // HTTP requests also run with TLS 1.2 only until something sets
                                // the list again.
                                ServicePointManager.Expect100Continue = true;
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                getdata = client.DownloadData(HttpUtility.UrlDecode(url));
                            }
                            // SaveFile does not overwrite, so an existing local file keeps its
                            // content and the downloaded bytes are dropped.
                            SaveFile("", getdata, filename, path1, userid);
                        }

                        // The returned path is the folder plus the requested name, whatever name
                        // the service used.
                        returnobject.Add(filename, path1 + "\\" + filename);
                    }
                    if (fileform == "images" || (fileform == "filename" && extension == "jpg"))
                    {
                        if (fileform == "images")
                        {
                            // Every photo found is downloaded and saved under its map key as the
                            // file name.
                            foreach (var path in returnobj)
                            {
                                string url = HttpUtility.UrlEncode(path.Value);
                                string filename1 = path.Key;
                                path1 = ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString();
                                if (!System.IO.File.Exists(path1))
                                {
                                    using (System.Net.WebClient client = new System.Net.WebClient())
                                    {
                                        ServicePointManager.Expect100Continue = true;
                                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                        getdata = client.DownloadData(HttpUtility.UrlDecode(url));
                                    }
                                    SaveFile("", getdata, filename1, path1, userid);
                                }
                                returnobject.Add(filename1, path1 + "\\" + filename1);
                            }
                        }
                        else
                        {
                            // A single jpg name: the last URL found is saved under the requested
                            // name.
                            path1 = ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString();
                            string url="";
                            foreach (var path in returnobj)
                            {
                                 url = HttpUtility.UrlEncode(path.Value);
                            }
                            if (!System.IO.File.Exists(path1))
                            {
                                using (System.Net.WebClient client = new System.Net.WebClient())
                                {
                                    ServicePointManager.Expect100Continue = true;
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                                    getdata = client.DownloadData(HttpUtility.UrlDecode(url));
                                }
                                SaveFile("", getdata, filename, path1, userid);
                            }
                            returnobject.Add(filename, path1 + "\\" + filename);
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "username:" + username + Environment.NewLine +
                         "filename:" + filename + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // Keys are the requested or found names; values are local paths.
            return returnobject;

        }

        //redo the IDM service login to get the updated access token
        public string GetIDMServiceAccessToken(string userid)
        {
            string returnobject = string.Empty;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                string url = ConfigurationManager.AppSettings["IDMservice"] + "getAccessToken";
                // Posts an empty body to the token endpoint. An empty reply gives null, which the
                // senders treat as having no token.
                string serviceresponse = MakeRequest("", url);
                if (serviceresponse == "")
                {
                    returnobject = null;
                }
                else
                {
                    // The token is the fourth piece after splitting on double quotes: {"a":"xyz"}
                    // splits into {, a, :, xyz, }, and index 3 is xyz. A reply shaped differently
                    // gives another piece or throws IndexOutOfRangeException.
                    returnobject = serviceresponse.Split('"', '"')[3];
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown here, but CheckValidity catches it.
                throw;
            }
            return returnobject;
        }

        //Refresh the IDM service access token and record the time of the update.
        public void CheckValidity(string userid)
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            // Fetches a new token on every call, whatever the age of the stored one, and stores
            // it, null included, in the static field for all instances.
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                idmserviceaccesstoken = GetIDMServiceAccessToken(userid);


                // Updated only after a successful fetch.
                idmupdatedate = System.DateTime.Now;
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code End
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                // Logged and not rethrown, so callers go on with the previous token and
                // idmupdatedate keeps its old value.
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
            }
        }

        //Delete the physical file from e-tools machines
        public bool Deletefiles(string accessToken, string responselinesid, List<string> filename, string fileform, List<string> companylist,
            string dealercode = null, UserInfo user = null, string userid = "")
        {
            // Becomes true once any file is deleted. False means nothing was found or an error was
            // swallowed.
            bool returnobj = false;
            List<PictureInfo> pictureslist = null;
            string path = String.Empty;
            MELNELIN.Template.Data.Template templatebiz = new MELNELIN.Template.Data.Template();
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";

            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accessToken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "filename:" + filename[0] + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                if (fileform == "allfiles")
                {
                    // For allfiles with no usable first company and no names, the template
                    // supplies both: the company from CustomerMasterID and the report names from
                    // the comma-separated ReportName, so a.pdf,b.pdf gives two names.
                    if (companylist == null || (companylist.Count > 0 && companylist[0] == ""))
                    {
                        if (filename == null)
                        {
                            // user must be non-null here, because its UserName is read.
                            DataSet inspectiondata = templatebiz.GetFilledTemplate(responselinesid, "", companylist, user.UserName, dealercode, userid);
                            if (companylist == null || (companylist.Count > 0 && (companylist[0] == string.Empty || companylist[0] == null)))
                            {
                                if (inspectiondata != null && inspectiondata.Tables.Count > 0 && inspectiondata.Tables[0].Rows.Count > 0)
                                {
                                    // Writes into the caller's list, so the caller sees the
                                    // filled-in company afterwards.
                                    companylist[0] = inspectiondata.Tables[0].Rows[0]["CustomerMasterID"].ToString().Trim();
                                }
                                if (filename == null)
                                {
                                    filename = new List<string>();
                                    // The whole string is trimmed and then split on commas, but
                                    // single names are not trimmed, so a.pdf, b.pdf yields a
                                    // second name with a leading space.
                                    filename = inspectiondata.Tables[0].Rows[0]["ReportName"].ToString().Trim().Split(',').ToList();
                                }
                            }
                        }
                    }
                }
                // Each name is deleted only from the InspectionReport root, and a missing file is
                // skipped.
                if (fileform == "filename" || fileform == "report" || fileform == "allfiles")
                {
                    foreach (string file in filename)
                    {
                        path = @ConfigurationManager.AppSettings["InspectionReport"].ToString() + "\\" + file;
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                            returnobj = true;
                        }
                    }
                }
                if (fileform == "images" || fileform == "allfiles")
                {
                    // Photo names come from the picture service list for this response.
                    pictureslist = GetPicture("", responselinesid, "image", companylist);
                    if (pictureslist != null && pictureslist.Count > 0)
                    {
                        for (int counter = 0; counter < pictureslist.Count; counter++)
                        {
                            string url = pictureslist[counter].PhotoURL;
                            int index = url.IndexOf('=');
                            String file = String.Empty;
                            // The name is the part after the first '='; a URL without '=' is used
                            // whole.
                            if (index >= 0)
                            {
                                file = url.Substring(index + 1);
                            }
                            else
                            {
                                file = url;
                            }

                            path = @ConfigurationManager.AppSettings["ImagesWithAnnotations"].ToString() + "\\" + file;
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                                returnobj = true;
                            }
                        }
                    }
                }
               
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring ="Parameters - "+ 
                         "accessToken:***" + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "filename:" + filename[0] + Environment.NewLine +
                         "fileform:" + fileform + Environment.NewLine +
                         "companylist:" + companylist[0] + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                // Failures are logged and not rethrown, so the result tells whether anything was
                // deleted before the error.
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
            }
            return returnobj;

        }

        //Common function to post a web request and read the response e.g. retrieving Idm service access token
        public string MakeRequest(string PostData, string RequestUrl, string userid = "")
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            string result = string.Empty;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "PostData:" + PostData + Environment.NewLine +
                         "RequestUrl:" + RequestUrl + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                HttpWebRequest httprequestObject = (HttpWebRequest)WebRequest.Create(RequestUrl);
                // POST with zero length by default, so an empty PostData sends an empty request
                // body.
                httprequestObject.Method = "POST";
                httprequestObject.ContentLength = 0;
                // JSON is both sent and expected.
                httprequestObject.Accept = "application/json; charset=UTF-8";
                httprequestObject.ContentType = "application/json; charset=UTF-8";

                ServicePointManager.Expect100Continue = true;
                // Sets the process-wide protocol list to TLS 1.0, 1.1 and 1.2, replacing whatever
                // another call set, such as TLS 1.2 only in IDMlinkTopath.
                ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls | SecurityProtocolType.Tls11) | SecurityProtocolType.Tls12;

                // Without a body, ContentLength stays 0 and no request stream is opened.
                if (!string.IsNullOrEmpty(PostData))
                {
                    var encoding = new System.Text.UTF8Encoding();
                    // Content length comes from the UTF-8 byte count, not the character count, so
                    // é in the body counts as two bytes.
                    var bytes = Encoding.GetEncoding("UTF-8").GetBytes(PostData);
                    httprequestObject.ContentLength = bytes.Length;

                    using (var writeStream = httprequestObject.GetRequestStream())
                    {
                        writeStream.Write(bytes, 0, bytes.Length);
                    }
                }
                // GetResponse throws WebException for error statuses. The explicit check turns any
                // other non-200 code, such as 201, into an ApplicationException.
                using (var response = (HttpWebResponse)httprequestObject.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new ApplicationException(string.Format("Request failed. Received HTTP {0}", response.StatusCode));
                    }

                    using (var responseStream = response.GetResponseStream())
                    {
                        // A null stream leaves result empty, which GetIDMServiceAccessToken turns
                        // into a null token.
                        if (responseStream != null)
                        {
                            using (var reader = new StreamReader(responseStream))
                            {
                                result = reader.ReadToEnd();
                            }
                        }
                    }

                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }

            catch (WebException ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "PostData:" + PostData + Environment.NewLine +
                         "RequestUrl:" + RequestUrl + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                // Only WebException is caught and logged here; the ApplicationException above
                // passes up without this log.
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return result;
        }

        //Common function to handle a web request that is expecting a body in the response e.g. any query response
        public string IDMdocumentRequest(string idmserviceaccesstoken, string PostData, string RequestUrl, bool isJson, string userid = "")
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            string result = string.Empty;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "idmserviceaccesstoken:***" + Environment.NewLine +
                         "PostData:" + PostData + Environment.NewLine +
                         "RequestUrl:" + RequestUrl + Environment.NewLine +
                         "isJson:" + isJson.ToString() + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                HttpWebRequest httprequestObject = (HttpWebRequest)WebRequest.Create(RequestUrl);
                httprequestObject.Method = "POST";
                httprequestObject.ContentLength = 0;
                // A timeout of 600000 ms, ten minutes, is the longest this call waits for the
                // service.
                httprequestObject.Timeout = 600000;
                // The token parameter hides the static field of the same name, so the header
                // carries exactly what the caller passed.
                httprequestObject.Headers.Add("Authorization", "Bearer " + idmserviceaccesstoken);
                // isJson picks JSON or XML for both the body and the accepted reply; every call in
                // this class passes true.
                if (isJson)
                {
                    httprequestObject.Accept = "application/json; charset=UTF-8";
                    httprequestObject.ContentType = "application/json; charset=UTF-8";
                }
                else
                {
                    httprequestObject.Accept = "application/xml; charset=UTF-8";
                    httprequestObject.ContentType = "application/xml; charset=UTF-8";
                }

                if (!string.IsNullOrEmpty(PostData))
                {
                    var encoding = new System.Text.UTF8Encoding();
                    var bytes = Encoding.GetEncoding("UTF-8").GetBytes(PostData);
                    httprequestObject.ContentLength = bytes.Length;

                    using (var writeStream = httprequestObject.GetRequestStream())
                    {
                        writeStream.Write(bytes, 0, bytes.Length);
                    }
                }
                using (var response = (HttpWebResponse)httprequestObject.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new ApplicationException(string.Format("Request failed. Received HTTP {0}", response.StatusCode));
                    }

                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                        {
                            using (var reader = new StreamReader(responseStream))
                            {
                                result = reader.ReadToEnd();
                            }
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }

            catch (WebException ex)
            {
                //Log Code Start
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "idmserviceaccesstoken:***" + Environment.NewLine +
                         "PostData:" + PostData + Environment.NewLine +
                         "RequestUrl:" + RequestUrl + Environment.NewLine +
                         "isJson:" + isJson.ToString() + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                // Also written to the shared performance log, with the message only.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in IDMdocumentRequest, Layer: BUSINESS : " + ex.Message, 0);
                if (ex.Message != null)
                {
                    // A WebException whose message contains 401 or 403 gets one retry with a
                    // freshly fetched token. Inside the retry the count is 1, so a second failure
                    // is rethrown. The new token is held in the parameter for that retry only.
                    if (ex.Message.Contains("401") || ex.Message.Contains("403"))
                    {
                        if (idmrequestcallcount == 0)
                        {
                            idmrequestcallcount++;
                            idmserviceaccesstoken = GetIDMServiceAccessToken(userid);
                            result = IDMdocumentRequest(idmserviceaccesstoken, PostData, RequestUrl, isJson);
                            // Reset after the retry succeeds; the inner call's own exit has
                            // already set it to 0.
                            idmrequestcallcount = 0;
                            return result;
                        }
                    }
                }
                // Reset before rethrowing so the next call on this instance can retry again.
                idmrequestcallcount = 0;
                throw;

            }
            idmrequestcallcount = 0;
            return result;
        }

        //construct the json object of the file that request to upload on IDM. Parameter from model(eg.EquipmentData-active), EquipmentEntityMaster-master, and value from filename,... will be assigned as per IDM storetype
        public uploadDocument createJsonObjectForFileUpload(List<DataList> attrbutesmappingdata, string filename, string userid)
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            // One upload request with a single item. Callers serialize it and fill the remaining
            // tokens by text replacement.
            uploadDocument jsonobj = new uploadDocument();
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "filename:" + filename + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                string entity = "MDS_GenericDocument";
                // Defaults used when the mapping has no MDS_EntityName or MDS_Acl entry: entity
                // MDS_GenericDocument and ACL Public.
                string acl = "Public";
                uploadDocumentAcl acllist = new uploadDocumentAcl();
                acllist.name = acl;
                uploadDocumentAttrs attrs = new uploadDocumentAttrs();
                List<uploadDocumentAttr> attrslist = new List<uploadDocumentAttr>();
                // Each mapping entry sets the entity name, sets the ACL name, or becomes one
                // attribute named by its type with its value. With repeated entity or ACL entries
                // the last one wins, and a null or empty mapping leaves the attribute list empty.
                if (attrbutesmappingdata != null && attrbutesmappingdata.Count > 0)
                {
                    for (int counter = 0; counter < attrbutesmappingdata.Count; counter++)
                    {
                        if (attrbutesmappingdata[counter].AttributeType == "MDS_EntityName")
                        {
                            entity = attrbutesmappingdata[counter].AttributeValue.ToString();
                        }
                        else if (attrbutesmappingdata[counter].AttributeType == "MDS_Acl")
                        {
                            acl = attrbutesmappingdata[counter].AttributeValue.ToString();
                            acllist.name = acl;
                        }
                        else
                        {
                            uploadDocumentAttr attlist = new uploadDocumentAttr();
                            attlist.name = attrbutesmappingdata[counter].AttributeType;
                            // AttributeValue.ToString throws on a null value, which the catch logs
                            // and rethrows.
                            attlist.value = attrbutesmappingdata[counter].AttributeValue.ToString();
                            attrslist.Add(attlist);
                        }
                    }
                }
                attrs.attr = attrslist;

                List<uploadDocumentRe> re1 = new List<uploadDocumentRe>();
                uploadDocumentRe re = new uploadDocumentRe();
                re.filename = filename;
                // BASE64STRING is the marker that callers replace with the file's base64 in the
                // serialized text; the object never holds file bytes.
                re.base64 = "BASE64STRING";
                re1.Add(re);
                uploadDocumentResrs resrs = new uploadDocumentResrs();
                resrs.res = re1;

                // One item holds the ACL, the entity, the attributes and the single resource.
                uploadDocumentItem uploaditem = new uploadDocumentItem();
                uploaditem.acl = acllist;
                uploaditem.entityName = entity;
                uploaditem.attrs = attrs;
                uploaditem.resrs = resrs;
                jsonobj.item = uploaditem;
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "filename:" + filename + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return jsonobj;


        }

        //construct the json object of the file that request to search on IDM. Parameter from model(eg.EquipmentData-active), EquipmentEntityMaster-master, and value from filename,... will be assigned as per IDM searchtype
        public SearchDocumentRequest createJsonObjectForFileSearch(List<SearchDataItem> querymappinglist, string userid)
        {
            SearchDocumentRequest jsonobj = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                string entity = "MDS_GenericDocument";
                // One search request with a single query.
                jsonobj = new SearchDocumentRequest();
                Queries queries = new Queries();

                List<Argument> argument = new List<Argument>();
                // Entries other than MDS_EntityName become arguments with key, value, operator and
                // logical type, in mapping order. Their values may hold tokens that SearchOnIDM
                // fills after serializing.
                if (querymappinglist != null && querymappinglist.Count > 0)
                {

                    for (int counter = 0; counter < querymappinglist.Count; counter++)
                    {
                        if (querymappinglist[counter].key == "MDS_EntityName")
                        {
                            entity = querymappinglist[counter].value;
                        }
                        else
                        {
                            Argument arg = new Argument();
                            arg.key = querymappinglist[counter].key;
                            arg.value = querymappinglist[counter].value;
                            arg.@operator = querymappinglist[counter].@operator;
                            arg.logicalType = querymappinglist[counter].LogicalType;
                            argument.Add(arg);
                        }
                    }
                }


                Arguments arguments = new Arguments();
                arguments.argument = argument;




                Query query = new Query();
                query.entities = entity;
                // Text search is off, so matching rests on the arguments alone.
                query.useTextSearch = false;
                query.arguments = arguments;




                List<Query> queryList = new List<Query>();
                queryList.Add(query);
                queries.query = queryList;
                jsonobj.queries = queries;
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return jsonobj;
        }

        //convert the IDM search response to a list of file name and url
        public Dictionary<string, string> SearchObjectToURLListconvertor(SearchDocumentResponse queryresponse, string userid)
        {
            // Null when the search count is zero or on error, not an empty map.
            Dictionary<string, string> returnobj = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                if (Convert.ToInt32(queryresponse.items.searchCount) > 0)
                {
                    // searchCount drives the loop, and each item gives the name and URL of its
                    // first resource. A repeated name keeps the later URL: for items a.jpg, b.jpg,
                    // a.jpg the map has two keys, and a.jpg points at the third item.
                    returnobj = new Dictionary<string, string>();
                    for (int counter = 0; counter < Convert.ToInt32(queryresponse.items.searchCount); counter++)
                    {
                        string fileurl = queryresponse.items.item[counter].resrs.res[0].url;
                        string filename1 = queryresponse.items.item[counter].resrs.res[0].filename;
                        if (returnobj.ContainsKey(filename1))
                        {
                            returnobj[filename1] = fileurl;
                        }
                        else
                        {
                            returnobj.Add(filename1, fileurl);
                        }
                    }
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                // Logged and swallowed, so the caller gets null or the entries added before the
                // error.
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
            }
            return returnobj;
        }

        //if all the file are successfully uploaded on IDM service, update status on database
        public bool NotifyUploadedStatus(DocumentDetails documentdetails, string userid = "")
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            bool returnresult = false;
            string filetype = string.Empty;
            // documentdetails must be non-null; its name decides the file type.
            string fileName = documentdetails.fileName;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                string extension = fileName.Substring(fileName.LastIndexOf(".") + 1);
                // The extension is the text after the last dot. With no dot LastIndexOf gives -1
                // and the whole name is used, so no type matches. pdf, jpg and mp4 map to Report,
                // Image and Video regardless of letter case; other extensions leave filetype
                // empty.
                if (extension != null && extension != "")
                {
                    if (extension.ToLower() == "pdf")
                    {
                        filetype = "Report";
                    }
                    else if (extension.ToLower() == "jpg")
                    {
                        filetype = "Image";
                    }
                    else if (extension.ToLower() == "mp4")
                    {
                        filetype = "Video";
                    }
                    fileName = documentdetails.fileName;

                }
                if (this.inspectiondataservice == null)
                {
                    this.inspectiondataservice = new MELNELIN.Inspection.Data.Inspection();
                }
                // Records this file's result for the transaction and returns IsAllUploaded from
                // the first result row, or false when there is no row.
                DataSet ret = inspectiondataservice.SaveIDMUploadStatus(documentdetails.transactionNo, fileName, filetype, documentdetails.isUploaded, userid);
                if (ret != null && ret.Tables.Count > 0 && ret.Tables[0].Rows.Count > 0 && ret.Tables[0].Rows[0]["IsAllUploaded"] != null)
                {
                    returnresult = Convert.ToBoolean(ret.Tables[0].Rows[0]["IsAllUploaded"]);
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnresult;
        }

        //save the file, parameter would be physical e-tools file path from webconfig
        public bool SaveFile(string accesstoken, byte[] pdf, String FileName, String FilePath, string userid)
        {
            // Set to true on both the write path and the already-exists path, so the method
            // returns true whenever it returns; errors are logged and rethrown.
            bool returnstate = false;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine+
                         "FileName:" + FileName + Environment.NewLine +
                         "FilePath:" + FilePath + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                // An existing file of the same name is kept as it is, and only a new name is
                // written, so saving changed bytes under an old name has no effect. Folder and
                // name are joined with a backslash.
                if (!File.Exists(FilePath + "\\" + FileName))
                {
                    using (FileStream file = new FileStream(FilePath + "\\" + FileName, FileMode.Create))
                    {
                        // The whole array is written; a null array throws into the catch.
                        file.Write(pdf, 0, pdf.Length);
                        file.Close();
                        file.Dispose();
                        returnstate = true;
                    }
                }
                else
                    returnstate = true;
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "accesstoken:***" + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "FileName:" + FileName + Environment.NewLine +
                         "FilePath:" + FilePath + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return returnstate;
        }

        //get the picture list from the picture service
        private List<PictureInfo> GetPicture(string formmasterid, string responselinesid, string filetype, List<string> companylist, string userid = "")
        {
            // Null when the picture service replies with an empty body.
            List<PictureInfo> pictureslist = null;
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "filetype:" + filetype + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, string.Empty, string.Empty, string.Empty);
                }
                //Log Code End
                string jsoninput = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    {"accesstoken",""},
                    {"formmasterid",formmasterid},
                    {"responselinesid",responselinesid},
                    {"companylist",JSONHelper.JsonSerializer<List<string>>(companylist)},
                    {"filetype",filetype }
                });
                // The body carries an empty access token, the form id, the response id, the
                // company list serialized to a JSON string, and the file type, which is image or
                // video in this class. The service path is pictures/geturls.
                RestClient rc = new RestClient(ConfigurationManager.AppSettings["PictureService"], HttpVerb.POST, jsoninput, "pictures/geturls");
                var result = rc.MakeRequest();
                // An empty reply gives null rather than an empty list.
                if (result == "")
                {
                    pictureslist = null;
                }
                else
                    pictureslist = JSONHelper.JsonDeserialize<List<PictureInfo>>(result);
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "filetype:" + filetype + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return pictureslist;
        }

        //update picture document id after successfully uploaded to IDM
        private void UpdateDocumentPicture(string responselinesid, List<string> companylist, string type, string formmasterid, string modifiedby, List<DocumentDetails> documentlist, string userid)
        {
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";
            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "modifiedby:" + modifiedby + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End
                string jsoninput = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                            {
                                {"formmasterid",formmasterid},
                                {"responselinesid",responselinesid},
                                {"companylist",JSONHelper.JsonSerializer<List<string>>(companylist)},
                                {"type",type},
                                {"documentlist",JSONHelper.JsonSerializer<List<DocumentDetails>>(documentlist)},
                                {"modifiedby",modifiedby }
                            }).Replace("\"}]\"", "\"}]").Replace("\"[{\"", "[{\"");
                // Before this call, the two Replace calls on jsoninput strip the quotes around the
                // serialized document list, so a value written as "[{...}]" goes out as a raw
                // array [{...}]. The company list contains no [{ and stays a string.
                RestClient rc = new RestClient(ConfigurationManager.AppSettings["PictureService"], HttpVerb.POST, jsoninput, "pictures/update/picturedocumentid");
                var result = rc.MakeRequest();
                // The reply is parsed when it is non-empty, but nothing from it is used or
                // returned; any failure is logged and rethrown.
                if (result != "")
                {
                    var returntype = JSONHelper.JsonDeserialize<List<PictureInfo>>(result);
                }
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "responselinesid:" + responselinesid + Environment.NewLine +
                         "userid:" + userid + Environment.NewLine +
                         "type:" + type + Environment.NewLine +
                         "formmasterid:" + formmasterid + Environment.NewLine +
                         "modifiedby:" + modifiedby + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
        }

        //get the pid of the file from the IDM response
        public string getPID(string filename, List<Item> QueryResponse)
        {
            string returnobj = string.Empty;
            try
            {
                // Returns the pid of the first item whose file name contains the given name, so
                // a.pdf also matches xa.pdf; returns an empty string when none does.
                foreach (Item itemobj in QueryResponse)
                {
                    if (itemobj.filename.Contains(filename))
                    {
                        returnobj = itemobj.pid;
                        break;
                    }
                }

            }
            catch (Exception)
            {
                // Rethrows unchanged; nothing is logged here.
                throw;
            }
            return returnobj;
        }

        /// <summary>
        /// Stores each queued document through the inspection data layer and writes the returned id
        /// into its documentID, changing the caller's objects in place; the same list is returned.
        /// An empty list stores nothing. A failure is logged and rethrown after the earlier
        /// documents were already stored.
        /// </summary>
        public List<DocumentDetails> SaveDocument(List<DocumentDetails> documentlist, string userid)
        {
            Inspection.Data.Inspection inspectiondata = new Inspection.Data.Inspection();
            string methodpath = className + MethodBase.GetCurrentMethod().Name + "";
            string logstring = string.Empty;
            string traceresult = "";

            try
            {
                //Log Code Start
                Boolean traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_START, logstring, traceresult, string.Empty, string.Empty);
                }
                //Log Code End

                for (int count = 0; count < documentlist.Count; count++)
                {
                    // Each call's return value becomes the document id that the later picture
                    // update sends to the picture service.
                    documentlist[count].documentID = inspectiondata.SaveDocument(documentlist[count].fileName, documentlist[count].filePath, documentlist[count].fileAttributeObj,
                                                documentlist[count].applicationName, documentlist[count].transactionNo, documentlist[count].pId, documentlist[count].userName,
                                                documentlist[count].tenantCode,userid);
                }

                Dictionary<string, object> webdata = new Dictionary<string, object>();
                //Log Code Start
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_END, traceresult, string.Empty, string.Empty, string.Empty);
                }
                //Log Code Ends
            }
            catch (Exception ex)
            {
                #region Error/DebugTracing
                if (logstring == string.Empty)
                {
                    logstring = "Parameters - " +
                         "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodpath, LoggingConstants.MSG_METHOD_EXCEPTION, logstring, string.Empty, ex.Message, ex.StackTrace);
                throw;
                #endregion Error/DebugTracing

            }
            return documentlist;
        }
    }
}
