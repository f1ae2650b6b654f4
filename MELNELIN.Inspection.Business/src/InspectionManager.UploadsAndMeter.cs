/*
 * Uploads an inspection's pictures and videos through the shared dochandler, either to IDM or to
 * BHL depending on configuration. It also posts each meter reading of an inspection to a
 * configured REST endpoint and gathers the outcome into a GeneralResponseObject, and it computes
 * reduced image sizes. The methods share the class's dochandler, responseid and className fields:
 * triggeruploadToIDM creates dochandler when it is null, while uploadVidoeAsync uses it as already
 * set. Each public method uses the same employee trace logging pattern. A start entry with a
 * parameter dump is written only when logging is on for the user, an end entry is written on
 * success, and an exception entry is always written, building the dump then if it was not built
 * earlier.
 */
#region Namespaces

using MELNELIN.Application.Business;
using MELNELIN.Authorization.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Email.Business;
using MELNELIN.Equipment.Business;
using MELNELIN.Inspection.Data;
using MELNELIN.Picture.Business;
using MELNELIN.eInspection.ZensaTra;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
#endregion

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    /// <summary>
    /// This Class performs the Inspection Business logics that are neccessary for Send/Receive/Update Inspection functionalities.
    /// </summary>
    public partial class InspectionManager
    {
        /// <summary>
        /// updloads document to idm by thread
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="dealercode"></param>
        /// <param name="responselinesid"></param>
        /// <param name="inspectiondata"></param>
        /// <param name="username"></param>
        /// <param name="filename"></param>
        /// <param name="VideoInfo"></param>
        /// <param name="type"></param>
        /// <param name="companylist"></param>
        /// <param name="isidmenabled"></param>
        public void uploadVidoeAsync(string accesstoken, string dealercode, string responselinesid, DataSet inspectiondata, string username, string filename, List<MELNELIN.eInspection.Entities.PictureInfo> VideoInfo, string type, List<string> companylist, bool isidmenabled)
        {
            string methodname = className + MethodBase.GetCurrentMethod().Name;

            // Declared outside the loop, so once the first video builds the parameter dump, every
            // later video and catch block reuses that same text rather than rebuilding it.
            string strLogDetails = string.Empty;
            // Each video runs in its own try block, so a failure reading or uploading one video is
            // logged and the loop goes on to the next.
            foreach (MELNELIN.eInspection.Entities.PictureInfo video in VideoInfo)
            {
                // Writes one performance trace entry per video, naming the video and keyed on the
                // class's responseid.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "start to upload video, Layer: BUSINESS : " + this.responseid +
                               "   total images" + (video.PhotoName), 0);

                try
                {
                    // Reads the whole file at PhotoURL into memory as a local path. If the file is
                    // missing or unreadable, this throws, the catch logs it, and that video is
                    // never uploaded.
                    byte[] videobytearray = File.ReadAllBytes(video.PhotoURL);
                    // Trace logging needs both the global switch and the user being listed for
                    // tracing; it is evaluated again for every video.
                    bool EnableEmpLog = LoggingConstants.EnableLog == true && LogUtility.GetEmpForTraceLog(username) == true;
                    if (EnableEmpLog)
                    {
                        // The access token is masked and only the first company is logged. Because
                        // companylist[0] is read here, an empty company list throws before any
                        // upload.
                        strLogDetails = "Parameters - accesstoken:****" + System.Environment.NewLine
                              + "dealercode:" + dealercode + System.Environment.NewLine
                              + "responselinesid:" + responselinesid + System.Environment.NewLine
                              + "isidmenabled:" + isidmenabled.ToString() + System.Environment.NewLine
                              + "type:" + type + System.Environment.NewLine
                              + "username:" + username + System.Environment.NewLine
                              + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                        LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, strLogDetails, "", "", "");
                    }

                    // isidmenabled alone picks the target. Unlike triggeruploadToIDM, this call
                    // passes the real file name and bytes and an empty user id, and it passes
                    // false as the last IDM argument.
                    if (isidmenabled)
                    {
                        dochandler.IDMUpload(accesstoken, dealercode, responselinesid, inspectiondata, username, video.PhotoName, videobytearray, type, companylist, "", false);

                    }
                    else
                    {
                        dochandler.UploadFileToBHL(accesstoken, dealercode, responselinesid, inspectiondata, username, video.PhotoName, videobytearray, type, companylist, "");
                    }

                    // The end entry is written only when the upload call returned without
                    // throwing.
                    if (EnableEmpLog)
                    {
                        LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                }
                catch (Exception ex)
                {
                    // The dump is rebuilt only if nothing built it earlier. That is the case when
                    // trace logging was off, or when the failure came before the start entry, such
                    // as an unreadable file on the first video.
                    if (strLogDetails == string.Empty)
                    {
                        strLogDetails = "Parameters - accesstoken:****" + System.Environment.NewLine
                              + "dealercode:" + dealercode + System.Environment.NewLine
                              + "responselinesid:" + responselinesid + System.Environment.NewLine
                              + "isidmenabled:" + isidmenabled.ToString() + System.Environment.NewLine
                              + "type:" + type + System.Environment.NewLine
                              + "username:" + username + System.Environment.NewLine
                              + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                    }
              
                    // The exception entry is written whether or not trace logging is enabled for
                    // the user, so failures are always recorded with message and stack trace.
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, strLogDetails, "", ex.Message, ex.StackTrace);
                    // The performance log gets the stack trace only, not the exception message.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                       "error in video  upload  : " + ex.StackTrace, 0);
                }
            }
        }

        /// <summary>
        /// Triggers the picture upload to IDM in Non-blocking way. [UC-260]
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="dealercode"></param>
        /// <param name="responselineid"></param>
        /// <param name="filledtemplatedata"></param>
        /// <param name="user"></param>
        /// <param name="companylist"></param>
        /// <param name="PictureInfo"></param>
        /// <param name="VideoInfo"></param>
        /// <param name="ApplicationConfig"></param>
        public void triggeruploadToIDM(string accesstoken, string dealercode, string responselineid, DataSet filledtemplatedata, UserInfo user, List<string> companylist, List<PictureInfo> PictureInfo, List<PictureInfo> VideoInfo, ApplicationConfig ApplicationConfig)
        {
            // Marks entry into the method in the performance log, keyed on responseid.
            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
            "Triggerupload method   : " + this.responseid, 0);

            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string strLogDetails = string.Empty;
            // Pictures and videos share this one try block, so an exception during the picture
            // upload skips the video upload entirely and goes straight to the error mail.
            try
            {
                #region EmployeeLevelLogging
                // Trace logging here is keyed on the numeric user id as a string, not on the user
                // name.
                bool EnableEmpLog = LoggingConstants.EnableLog == true && LogUtility.GetEmpForTraceLog(user.UserId.ToString()) == true;
                if (EnableEmpLog)
                {
                    strLogDetails = "Parameters - accesstoken:****" + System.Environment.NewLine
                                + "userid:" + user.UserId.ToString() + System.Environment.NewLine
                                + "dealercode:" + dealercode + System.Environment.NewLine
                                + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, strLogDetails, "", "", "");
                }
                #endregion
                // The picture upload runs only for a non-null, non-empty list. The list's contents
                // are not passed on; its count only decides whether the call happens and is
                // logged.
                if (PictureInfo != null && PictureInfo.Count > 0)
                {
                    // Creates the handler lazily. It stays on the field afterwards, so later calls
                    // on this instance, including uploadVidoeAsync, use the same handler.
                    if ((object)dochandler == null)
                    {
                        dochandler = new MELNELIN.Document.Business.DocumentHandler();
                    }
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                                               "In triggeruploadToIDM picturecount is   : " + PictureInfo.Count +
                                               this.responseid, 0);

                    // IsIDMEnabled is trimmed and lowercased, so " False " routes to BHL and any
                    // other value, even an empty one, routes to IDM. The IDM branch converts
                    // EnableIDMUploadByJob with Convert.ToBoolean, which throws for anything but
                    // true or false in any casing; that exception lands in the catch and triggers
                    // the error mail.
                    if (ApplicationConfig.IsIDMEnabled.Trim().ToLower() == "false")
                    {
                        // Passes an empty file name, null bytes and "images" as the type, plus the
                        // user id. This is how the batch call differs from the per-file upload in
                        // uploadVidoeAsync.
                        dochandler.UploadFileToBHL(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, "", null, "images", companylist, user.UserId.ToString());
                    }
                    else
                    {
                        // IDM Upload
                        dochandler.IDMUpload(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, "", null, "images", companylist, user.UserId.ToString(), Convert.ToBoolean(ApplicationConfig.EnableIDMUploadByJob.ToLower()));

                    }
                }
                else
                {
                    // Only notes that there are no pictures; the method then continues to the
                    // video check.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                        "No any picture to upload !!!!!!!   for ID  " + this.responseid, 0);
                }
                // Videos need a non-empty list and IsVideoEnabled set to "true" after trimming and
                // lowercasing. If either fails, the "No any video" entry is logged instead.
                if (VideoInfo != null && VideoInfo.Count > 0 && ApplicationConfig.IsVideoEnabled.Trim().ToLower() == "true")
                {
                    if ((object)dochandler == null)
                    {
                        dochandler = new MELNELIN.Document.Business.DocumentHandler();
                    }
                    // The message text says picturecount, but the number logged is the video
                    // count.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                                               "In triggeruploadToIDM picturecount is   : " + VideoInfo.Count +
                                               this.responseid, 0);

                    // When IsAttachVideoLink is anything other than "false", the videos are
                    // skipped silently; the "No any video" entry is not written in that case.
                    if (ApplicationConfig.IsAttachVideoLink.ToString().ToLower() == "false") // Videos are uploaded only when IsAttachVideoLink is false [UC-121]
                    {
                        // The same IDM/BHL routing rule as for pictures, with "videos" as the
                        // type.
                        if (ApplicationConfig.IsIDMEnabled.Trim().ToLower() == "false")
                        {
                            dochandler.UploadFileToBHL(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, "", null, "videos", companylist, user.UserId.ToString());
                        }
                        else
                        {
                            // IDM Upload
                            dochandler.IDMUpload(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, "", null, "videos", companylist, user.UserId.ToString(), Convert.ToBoolean(ApplicationConfig.EnableIDMUploadByJob.ToLower()));
                        }
                    }
                }
                else
                {
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                        "No any video to upload !!!!!!!   for ID  " + this.responseid, 0);
                }

                #region EmployeeLevelLogging
                // Reached only when both uploads returned without throwing.
                if (EnableEmpLog)
                {
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Rebuilds the short parameter dump if the start entry did not build it. This
                // again reads companylist[0].
                if (strLogDetails == string.Empty)
                {
                    strLogDetails = "Parameters - accesstoken:****" + System.Environment.NewLine
                              + "userid:" + user.UserId.ToString() + System.Environment.NewLine
                              + "dealercode:" + dealercode + System.Environment.NewLine
                              + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                }

                // The exception entry is always written, regardless of the user's trace setting.
                LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, strLogDetails, "", ex.Message, ex.StackTrace);
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                    "RID- " + responseid + " ERROR IN triggeruploadToIDM  , error-  : " + ex.Message, 0);

                // The label mirrors the routing that failed. IsIDMEnabled "false" gives "BHL".
                // Otherwise EnableIDMUploadByJob "true" gives "Job". Anything else gives "IDM".
                // Here the values are lowercased but not trimmed, so " false" would yield "Job" or
                // "IDM".
                string msg = "";
                if (ApplicationConfig.IsIDMEnabled.ToString().ToLower() == "false")
                {
                    msg = "BHL";
                }
                else if (ApplicationConfig.EnableIDMUploadByJob.ToString().ToLower() == "true")
                {
                    msg = "Job";
                }
                else
                {
                    msg = "IDM";
                }

                // Sends the failure notice for the first company only, with the channel label and
                // the exception.
                SendIDUploadErrorMail(responselineid, dealercode, companylist[0], msg, ex, user.UserId.ToString());
            }

        }

        /// <summary>
        /// This method will update meter information to CYRANIA. [UC-291]
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="username"></param>
        /// <param name="unitno"></param>
        /// <param name="serialno"></param>
        /// <param name="employeeid"></param>
        /// <param name="servicecenter"></param>
        /// <param name="modelcode"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public GeneralResponseObject UpdateMeter(string responselinesid, string username, string unitno, string serialno, string employeeid, string servicecenter, string modelcode, string dealercode, string company, string userid)
        {
            // This one template object serves three purposes: it loads the filled template, looks
            // up rental line data, and translates message prefixes.
            Template.Data.Template templatedata = new Template.Data.Template();
            GeneralResponseObject response = new GeneralResponseObject();
            // IsSaved starts true and is only ever cleared, so one failed meter marks the whole
            // call unsaved. IsMeterUpdateRestrict starts true and is cleared only by a range-type
            // rejection.
            response.IsSaved = true;
            response.IsMeterUpdateRestrict = true;
            DataSet RentalInfo = null;
            bool isRentalFlag = false;
            // Default prefix for result messages, replaced below by the translated label once
            // logging has started.
            string ActName = "Meter";
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string strLogDetails = string.Empty;
            try
            {
                #region EmployeeLevelLogging
                bool EnableEmpLog = LoggingConstants.EnableLog == true && LogUtility.GetEmpForTraceLog(userid) == true;
                if (EnableEmpLog)
                {
                    strLogDetails = "Parameters - responselinesid:" + responselinesid + System.Environment.NewLine
                                + "userid:" + userid + System.Environment.NewLine
                                + "username:" + username + System.Environment.NewLine
                                + "unitno:" + unitno + System.Environment.NewLine
                                + "serialno:" + serialno + System.Environment.NewLine
                                + "employeeno:" + employeeid + System.Environment.NewLine
                                + "servicecenter:" + servicecenter + System.Environment.NewLine
                                + "modelcode:" + modelcode + System.Environment.NewLine
                                + "dealercode:" + dealercode + System.Environment.NewLine
                                + "company:" + company + System.Environment.NewLine;
                    // The start entry includes every parameter; serialno, servicecenter and
                    // modelcode appear only in the log and are not sent in the request.
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, strLogDetails, "", "", "");
                }
                #endregion
                ActName = templatedata.GetTranslation("", "lbl_Meter");
                System.Collections.Generic.List<string> companylist = new System.Collections.Generic.List<string>();
                string ApplicationMessage = string.Empty;
                // The single company is wrapped in a list because the template calls take a list,
                // so companylist[0] is always this company.
                companylist.Add(company);

                if ((object)this.Inspection == null)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
 
                // Every field read below comes from the first row of the first table. A result
                // with no rows throws, and the catch turns that into an unsaved response.
                DataSet filledtemplatedata = templatedata.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid, "");

                //Fetch application configuration details

                Application.Business.ApplicationConfiguration applicationConfigBL = new MELNELIN.Application.Business.ApplicationConfiguration();
                // The configuration is fetched per user and dealer; it is used here only for the
                // rentalUpdate flag.
                MELNELIN.eInspection.Entities.ApplicationConfig ApplicationConfig = applicationConfigBL.GetApplicationConfiguration(userid, dealercode);

                // FormMasterID picks which loop runs: 2 needs a service order number, any other
                // value does not.
                int formid = Convert.ToInt32(filledtemplatedata.Tables[0].Rows[0]["FormMasterID"]);

                // ResponseText and the "meterreading" key go to GetValueByDatasource. Its result
                // must be a JSON array, which is deserialized into the meter list below.
                string meterreaddata = GetValueByDatasource(filledtemplatedata.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "meterreading", userid);
                // Convert.ToString turns a DBNull column into an empty string, so missing rental
                // or service order values become "" rather than null.
                string TempRentalContractNo = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"]);
                string TempRentalPositionNo = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["RentalPositionNo"]);
                string TempServiceOrderNo = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["ServiceOrderNo"]);



                List<MeterReadingInfo> meterreadlist = JSONHelper.JsonDeserialize<List<MeterReadingInfo>>(meterreaddata);
                // A rental applies only when the contract number is non-empty and not "0" or
                // "undefined". For example, "12345" sets the flag, while "0" leaves it false.
                if (TempRentalContractNo != null && TempRentalContractNo != "" && TempRentalContractNo != "0" && TempRentalContractNo != "undefined")
                {
                    isRentalFlag = true;
                }

                // Rental line data is fetched only for rentals. Its first row supplies SetNo and
                // SeqNo for every meter's request.
                if (isRentalFlag)
                    RentalInfo = templatedata.GetRentalLineInfo(unitno, Convert.ToString(formid), TempRentalContractNo, TempRentalPositionNo, companylist, userid);
                // For form 2 with an empty service order number, neither loop runs. Nothing is
                // posted, and the response stays saved with no messages.
                if (formid == 2 && TempServiceOrderNo != "")
                {
                    for (int i = 0; i < meterreadlist.Count; i++)
                    {
                        // A meter is posted if it was replaced, or if its current reading exceeds
                        // the previous one, or if this is a rental. For example, a reading of 120
                        // over 100 is sent, 100 over 100 is skipped, and on a rental both are
                        // sent.
                        if (((meterreadlist[i].IsMeterReplaced == false && meterreadlist[i].CurrentReading > meterreadlist[i].PreviousReading)
                            || (meterreadlist[i].IsMeterReplaced == true)) | isRentalFlag)
                        {


                            // A replaced meter sends a reading of 0 with meterReplaced 1;
                            // otherwise the current reading goes with 2. The user id drops
                            // everything from the first '@', so "abc@x" becomes "abc". Rental
                            // fields are filled only for rentals and are zero or empty otherwise.
                            InspectionQueue inspectionqueue = new InspectionQueue()
                            {
                                movementMemo = "",
                                unit = unitno,
                                inspectionActivity = formid,
                                meterNumber = meterreadlist[i].MeterNo,
                                meterReading = meterreadlist[i].IsMeterReplaced == true ? 0 : Convert.ToDouble(meterreadlist[i].CurrentReading),
                                lastReading = Convert.ToDouble(meterreadlist[i].LastReading),
                                meterReplaced = meterreadlist[i].IsMeterReplaced == true ? 1 : 2,
                                userId = username.Contains("@") ? username.Substring(0, username.IndexOf('@')) : username,
                                empCode = employeeid,
                                updateMode = 1,
                                rentalContract = isRentalFlag == true ? TempRentalContractNo : "",
                                rentalSet = isRentalFlag == true ? Convert.ToInt32(RentalInfo.Tables[0].Rows[0]["SetNo"]) : 0,
                                rentalPosition = isRentalFlag == true ? Convert.ToInt32(TempRentalPositionNo) : 0,
                                rentalSequence = isRentalFlag == true ? Convert.ToInt32(RentalInfo.Tables[0].Rows[0]["SeqNo"]) : 0,
                                damage = 2,
                                serviceOrder = TempServiceOrderNo,
                                rentalUpdate = ApplicationConfig.EnableRentalContractUpdation.ToLower() == "true" ? 1 : 2
                            };
                            // The queue entry is wrapped twice, in SubmitInspRequest and then
                            // MeterUpdateRequest, before being serialized to JSON as the POST
                            // body.
                            SubmitInspRequest service = new SubmitInspRequest
                            {
                                inspectionQueue = inspectionqueue
                            };
                            MeterUpdateRequest request = new MeterUpdateRequest
                           {
                               submitInspRequest = service

                           };

                            string postparameters = JSONHelper.JsonSerializer<MeterUpdateRequest>(request);
                            string Url = "";
                            // A per-company setting "MeterUpdation_" plus the company wins;
                            // otherwise the general "MeterUpdation" setting is used. If neither
                            // exists, ToString throws and the call ends in the catch.
                            if (System.Configuration.ConfigurationManager.AppSettings["MeterUpdation_" + companylist[0]] != null)
                            {
                                Url = System.Configuration.ConfigurationManager.AppSettings["MeterUpdation_" + companylist[0]].ToString();
                            }
                            else
                            {
                                Url = System.Configuration.ConfigurationManager.AppSettings["MeterUpdation"].ToString();
                            }

                            if (Url != null && Url != "" && !Url.ToLower().Contains("?company=" + companylist[0]))
                            {
                                Url = Url + "?Company=" + companylist[0];
                            }
                            // One POST is made per qualifying meter, in list order, and each
                            // result is judged separately.
                            RestClient client = new RestClient(Url, HttpVerb.POST, postparameters, "", true);
                            string resposevalue = client.MakeRequest();
                            // An empty or null reply counts as a failure for this meter. The
                            // message is the prefix, meter number and a translated text.
                            if (resposevalue == "" || resposevalue == null)
                            {
                                response.IsSaved = false;
                                ApplicationMessage = ActName + "_" + Convert.ToString(meterreadlist[i].MeterNo) + ": " + templatedata.GetTranslation("", "lbl_CYRANIA_response_is_null");
                                if (response.Message == null)
                                {
                                    response.Message = new System.Collections.Generic.List<string>();
                                }
                                response.Message.Add(ApplicationMessage);

                            }
                            else if (resposevalue.ToLower().Contains("<exception>") && resposevalue.ToLower().Contains("</exception>"))
                            {
                                // A reply containing exception tags, checked case-insensitively,
                                // counts as a failure. The tags are removed only in lower and
                                // capitalized casing, and the remaining text follows the prefix
                                // without a meter number.
                                response.IsSaved = false;
                                ApplicationMessage = ActName + "_" + resposevalue.Replace("<exception>", "").Replace("</exception>", "").Replace("<Exception>", "").Replace("</Exception>", "");
                                if (response.Message == null)
                                {
                                    response.Message = new System.Collections.Generic.List<string>();
                                }
                                response.Message.Add(ApplicationMessage);
                            }
                            else
                            {
                                // Any other reply is parsed as JSON. If the parsed object, its
                                // submitInspResponse or its inspectionQueue is null, the meter
                                // counts as a success and adds no message.
                                MeterUpdateResponse ServiceResponse = JSONHelper.JsonDeserialize<MeterUpdateResponse>(resposevalue);
                                if (ServiceResponse != null)
                                {
                                    if (ServiceResponse.submitInspResponse != null)
                                    {

                                        if (ServiceResponse.submitInspResponse.inspectionQueue != null)
                                        {
                                            // processResult 0 is the only value treated as a
                                            // rejection. The service's error text is added after
                                            // the prefix and meter number.
                                            if (ServiceResponse.submitInspResponse.inspectionQueue.processResult == 0)
                                            {
                                                response.IsSaved = false;
                                                ApplicationMessage = ActName + "_" + Convert.ToString(meterreadlist[i].MeterNo) + ": " + ServiceResponse.submitInspResponse.inspectionQueue.error;
                                                // A range-type rejection, such as a reading below
                                                // the allowed minimum, clears IsMeterUpdateRestrict
                                                // so the caller can tell it apart from other
                                                // failures.
                                                if (ApplicationMessage.ToLower().Contains("meter reading must be between") || ApplicationMessage.ToLower().Contains("meter reading must be equal to or greater than"))
                                                {
                                                    response.IsMeterUpdateRestrict = false;
                                                }
                                                if (response.Message == null)
                                                {
                                                    response.Message = new System.Collections.Generic.List<string>();
                                                }
                                                response.Message.Add(ApplicationMessage);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (formid != 2)
                {
                    // Same flow as for form 2, but without the service order requirement. The
                    // service order value is still sent, possibly empty.
                    for (int i = 0; i < meterreadlist.Count; i++)
                    {
                        if (((meterreadlist[i].IsMeterReplaced == false && meterreadlist[i].CurrentReading > meterreadlist[i].PreviousReading)
                            || (meterreadlist[i].IsMeterReplaced == true)) | isRentalFlag)
                        {

                            // Built exactly as for form 2; see the field rules given there.
                            InspectionQueue inspectionqueue = new InspectionQueue()
                            {
                                movementMemo = "",
                                unit = unitno,
                                inspectionActivity = formid,
                                meterNumber = meterreadlist[i].MeterNo,
                                meterReading = meterreadlist[i].IsMeterReplaced == true ? 0 : Convert.ToDouble(meterreadlist[i].CurrentReading),
                                lastReading = Convert.ToDouble(meterreadlist[i].LastReading),
                                meterReplaced = meterreadlist[i].IsMeterReplaced == true ? 1 : 2,
                                userId = username.Contains("@") ? username.Substring(0, username.IndexOf('@')) : username,
                                empCode = employeeid,
                                updateMode = 1,
                                rentalContract = isRentalFlag == true ? TempRentalContractNo : "",
                                rentalSet = isRentalFlag == true ? Convert.ToInt32(RentalInfo.Tables[0].Rows[0]["SetNo"]) : 0,
                                rentalPosition = isRentalFlag == true ? Convert.ToInt32(TempRentalPositionNo) : 0,
                                rentalSequence = isRentalFlag == true ? Convert.ToInt32(RentalInfo.Tables[0].Rows[0]["SeqNo"]) : 0,
                                damage = 2,
                                serviceOrder = TempServiceOrderNo,
                                rentalUpdate = ApplicationConfig.EnableRentalContractUpdation.ToLower() == "true" ? 1 : 2
                            };
                            SubmitInspRequest service = new SubmitInspRequest
                            {
                                inspectionQueue = inspectionqueue
                            };
                            MeterUpdateRequest request = new MeterUpdateRequest
                            {
                                submitInspRequest = service

                            };

                            // Serialized the same way as in the form 2 loop.
                            string postparameters = JSONHelper.JsonSerializer<MeterUpdateRequest>(request);
                            string Url = "";
                            // The URL is resolved again for every meter, using the same
                            // per-company and general settings.
                            if (System.Configuration.ConfigurationManager.AppSettings["MeterUpdation_" + companylist[0]] != null)
                            {
                                Url = System.Configuration.ConfigurationManager.AppSettings["MeterUpdation_" + companylist[0]].ToString();
                            }
                            else
                            {
                                Url = System.Configuration.ConfigurationManager.AppSettings["MeterUpdation"].ToString();
                            }

                            // Appends the company query unless the URL already carries it, as in
                            // the form 2 loop.
                            if (Url != null && Url != "" && !Url.ToLower().Contains("?company=" + companylist[0]))
                            {
                                Url = Url + "?Company=" + companylist[0];
                            }
                            // One POST per qualifying meter.
                            RestClient client = new RestClient(Url, HttpVerb.POST, postparameters, "", true);
                            string resposevalue = client.MakeRequest();
                            // An empty reply marks this meter as failed with the translated text.
                            if (resposevalue == "" || resposevalue == null)
                            {
                                response.IsSaved = false;
                                ApplicationMessage = ActName + "_" + Convert.ToString(meterreadlist[i].MeterNo) + ": " + templatedata.GetTranslation("", "lbl_CYRANIA_response_is_null");
                                if (response.Message == null)
                                {
                                    response.Message = new System.Collections.Generic.List<string>();
                                }
                                response.Message.Add(ApplicationMessage);

                            }
                            else if (resposevalue.ToLower().Contains("<exception>") && resposevalue.ToLower().Contains("</exception>"))
                            {
                                // A reply wrapped in exception tags marks the meter as failed and
                                // reports the unwrapped text.
                                response.IsSaved = false;
                                ApplicationMessage = ActName + "_" + resposevalue.Replace("<exception>", "").Replace("</exception>", "").Replace("<Exception>", "").Replace("</Exception>", "");
                                if (response.Message == null)
                                {
                                    response.Message = new System.Collections.Generic.List<string>();
                                }
                                response.Message.Add(ApplicationMessage);
                            }
                            else
                            {
                                // A null at any level of the parsed reply counts as a success.
                                MeterUpdateResponse ServiceResponse = JSONHelper.JsonDeserialize<MeterUpdateResponse>(resposevalue);
                                if (ServiceResponse != null)
                                {
                                    if (ServiceResponse.submitInspResponse != null)
                                    {

                                        if (ServiceResponse.submitInspResponse.inspectionQueue != null)
                                        {
                                            // processResult 0 marks this meter as rejected and
                                            // records the service error.
                                            if (ServiceResponse.submitInspResponse.inspectionQueue.processResult == 0)
                                            {
                                                response.IsSaved = false;
                                                ApplicationMessage = ActName + "_" + Convert.ToString(meterreadlist[i].MeterNo) + ": " + ServiceResponse.submitInspResponse.inspectionQueue.error;
                                                // Range-type rejections clear IsMeterUpdateRestrict.
                                                if (ApplicationMessage.ToLower().Contains("meter reading must be between") || ApplicationMessage.ToLower().Contains("meter reading must be equal to or greater than"))
                                                {
                                                    response.IsMeterUpdateRestrict = false;
                                                }
                                                if (response.Message == null)
                                                {
                                                    response.Message = new System.Collections.Generic.List<string>();
                                                }
                                                response.Message.Add(ApplicationMessage);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #region EmployeeLevelLogging
                // Reached even when some meters failed, because those failures are recorded in the
                // response rather than thrown.
                if (EnableEmpLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Rebuilds the full parameter dump if the start entry did not build it.
                if (strLogDetails == string.Empty)
                {
                    strLogDetails = "Parameters - responselinesid:" + responselinesid + System.Environment.NewLine
                                + "userid:" + userid + System.Environment.NewLine
                                + "username:" + username + System.Environment.NewLine
                                + "unitno:" + unitno + System.Environment.NewLine
                                + "serialno:" + serialno + System.Environment.NewLine
                                + "employeeno:" + employeeid + System.Environment.NewLine
                                + "servicecenter:" + servicecenter + System.Environment.NewLine
                                + "modelcode:" + modelcode + System.Environment.NewLine
                                + "dealercode:" + dealercode + System.Environment.NewLine
                                + "company:" + company + System.Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, strLogDetails, "", ex.Message, ex.StackTrace);

                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE,
                                         "error in Method UpdateMeter,Layer: SERVICE error message: " + ex.Message
                                         + "Stack Trace : " + ex.StackTrace, 0);


                // An exception stops at the meter being processed. Meters already posted stay
                // posted, later ones are not sent, and the raw exception message is added to
                // Message.
                response.IsSaved = false;
                if (response.Message == null)
                {
                    response.Message = new System.Collections.Generic.List<string>();
                }
                response.Message.Add(ex.Message);

            }
            // Message stays null when nothing failed, so callers must handle a null list.
            return response;


        }

        /// <summary>
        /// this method is used to resize the images before pushing to idm
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="isannotation"></param>
        /// <param name="isimageresizeflag"></param>
        /// <returns></returns>
        public Dictionary<string, double> SetimageHW(double w, double h, bool isannotation, bool isimageresizeflag)
        {
            // Results are stored under the keys "width" and "height". If an exception occurs
            // before they are added, the dictionary comes back empty.
            Dictionary<string, double> wph = new Dictionary<string, double>();
            try
            {
                // The original aspect ratio is kept, so shrinking one side scales the other in
                // proportion. Division by zero with doubles gives Infinity or NaN rather than
                // throwing.
                double aspRatio = w / h;

                // A width cap of 630 applies in both modes.
                double minW = 630;
                //RPT -1979257
                if (isimageresizeflag == true)
                {
                    double minh;
                    // The height cap is 630 for annotated images and 890 for others; it is used
                    // only in the resize mode.
                    if (isannotation)
                        minh = 630;
                    else
                        minh = 890;
                    // For example, 600x800 without annotation fits inside 630x890, so it is
                    // returned unchanged.
                    if (w <= minW && h <= minh)  // if image already smaller than idm min size then return the same w and h
                    {
                        wph.Add("width", w);
                        wph.Add("height", h);
                    }
                    else
                    {
                        // Width is capped first, then height is checked on the result. For
                        // example, 800x2000 becomes 630x1575, which the height step then cuts to
                        // 356x890.
                        if (w > minW)
                        {
                            w = minW;

                            h = w / aspRatio;
                        }

                        // Also catches images whose width was already within the limit but whose
                        // height was not. For example, 500x1000 becomes 445x890.
                        if (h > minh)
                        {
                            h = minh;
                            w = aspRatio * h;
                        }
                        wph.Add("width", w);
                        wph.Add("height", h);
                    }
                }// rpt fixes for RPT -1979257 using isimageresizeflag=true
                else
                {

                    // Without the resize flag, only the width is capped. For example, 800x2000
                    // becomes 630x1575 and the height is left uncapped.
                    if (w > minW)
                    {
                        w = minW;

                        h = w / aspRatio;

                        wph.Add("width", w);
                        wph.Add("height", h);
                     }
                    else
                    {
                        // Widths at or below 630 are returned unchanged, whatever the height.
                        wph.Add("width", w);
                        wph.Add("height", h);
                    }

                }
            }
            catch (Exception)
            {
            }

            // Callers get the adjusted size, the original size, or an empty dictionary if an
            // exception was swallowed.
            return wph;

        }

    }
}
