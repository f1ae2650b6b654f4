/*
 * Decides whether a unit may start a workflow activity, and builds, stores and submits the
 * inspection reports for a filled response, as part of InspectionManager. VerifyWorkFlow walks the
 * unit's workflow rows up to the requested sequence. It fills one TemplateMessage with a label key
 * and its placeholder pairs, a permission flag, the response line to resume and the workflow id to
 * attach. InspectionReport gathers media, signatures, configuration and the filled template, then
 * renders one report per HTML template name through CreateInspectionReport. Unless previewing or
 * updating, it also starts a background upload, saves the report names, submits the inspection and
 * may submit it in Extend with a meter reading. Both methods build their log text only when
 * tracing is on, log failures with their inputs and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using MELNELIN.eInspection.Utilities;
using MELNELIN.eInspection.Entities;

using MELNELIN.eInspection.ZensaTra;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    public partial class InspectionManager
    {
        #region "WorkFlow"
        /// <summary>
        /// Verify the current activity is allowed as per workflow executed further in the same unit
        /// </summary>
        /// <param name="InspectionData">Workflow steps of the unit</param>
        /// <param name="formmastersequence">Sequence of the current activity</param>
        /// <returns>Returns a message indicating the availability of the activity for this unit.</returns>
        public TemplateMessage VerifyWorkFlow(DataSet InspectionData, DataRow responseline, string formmastersequence, bool isfirstSequence, string formmasterid, string unitno, DataSet CompletedInspectionData, string userid)
        {
            // Every branch writes into this single result. Some branches use continue rather than
            // break, so a later row in the loop can overwrite what an earlier row set. The state
            // left after the last visited row is what gets returned.
            TemplateMessage tempmessage = new TemplateMessage();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string methodEntryInputs = string.Empty;            
            string exceptionInputs = string.Empty;

            try
            {
                // Tracing is on only when logging is enabled and GetEmpForTraceLog selects this
                // user. Otherwise the start and end entries are skipped, and methodEntryInputs
                // stays empty until the catch needs it.
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (trace)
                {
                    methodEntryInputs = "Parameters - formmastersequence:" + formmastersequence + Environment.NewLine + "userid:" + userid + Environment.NewLine + "isfirstSequence:" + isfirstSequence.ToString() + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "userid:" + userid + Environment.NewLine; LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, methodEntryInputs, "", "", "");
                }
                // The requested activity's name is looked up once and reused as the
                // <%ActivityName%> placeholder in every message below.
                string ActivityName = GetActivityName(formmasterid);
                // Visits rows 0 through formmastersequence − 1, so the table must hold at least
                // that many rows in step order. For example, a sequence of "3" examines rows 0, 1
                // and 2. The requested step is recognised by its Sequence column, not its
                // position. A null sequence converts to 0, so no row is visited. A non-numeric one
                // throws, and the catch logs and rethrows it.
                for(int i=0; i <= Convert.ToInt32(formmastersequence)-1; i++)
                {
                    // Mandatory steps are checked for their state and block the request when left
                    // undone. Optional steps matter only when they are the requested step itself.
                    // A DB null in IsCompletionMandatory makes Convert.ToBoolean throw.
                    if(Convert.ToBoolean(InspectionData.Tables[0].Rows[i]["IsCompletionMandatory"]) == true)
                    {
                        // Going by the messages set below, a non-null IsActive means the step
                        // already has a response: false marks it finished, true marks it still in
                        // progress. A null means no response exists yet, which is handled after
                        // this block.
                        if(InspectionData.Tables[0].Rows[i]["IsActive"] != System.DBNull.Value)
                        {
                            if(!Convert.ToBoolean(InspectionData.Tables[0].Rows[i]["IsActive"]))
                            {
                                // The requested step is already finished, so it is refused with
                                // lbl_cannot_perform_again. The loop still continues, and this
                                // result stays in place unless a later row changes it.
                                if (Convert.ToInt32(InspectionData.Tables[0].Rows[i]["Sequence"]) == Convert.ToInt32(formmastersequence))
                                {
                                    tempmessage.IsActivityAllowed = false;
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                                    // The "\\n" key is the two characters backslash and n, mapped
                                    // to a real newline so the label text can contain line breaks.
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_cannot_perform_again";
                                    tempmessage.ModifiedOn = DateTime.Now;
                                    continue;
                                }
                                else
                                {
                                    // A finished earlier mandatory step does not block the
                                    // request, so the loop moves on to the next step.
                                    continue;
                                }
                                
                            }
                            else
                            {
                                // An earlier mandatory step still in progress blocks the request.
                                // The message names that step through <%PreviousActivityName%> and
                                // carries its WorkFlowID, and the loop stops here.
                                if (Convert.ToInt32(InspectionData.Tables[0].Rows[i]["Sequence"]) != Convert.ToInt32(formmastersequence))
                                {
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                                    param1.Add(new KeyValuePair<string, string>("<%PreviousActivityName%>", GetActivityName(Convert.ToString(InspectionData.Tables[0].Rows[i]["WorkFlowFormMasterID"]))));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_cannot_perform_first_complete_previous";
                                    tempmessage.IsActivityAllowed = false;
                                    tempmessage.ModifiedOn = DateTime.Now;
                                    tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[i]["WorkFlowID"]);
                                    break;
                                }
                                else
                                {
                                    // The requested step is itself in progress, so the user may
                                    // continue it. The result carries that row's response line,
                                    // workflow id and last change time (the current time when
                                    // ModifiedOn is null). It also records whether any images
                                    // exist, meaning TOTALIMAGE is non-zero.
                                    tempmessage.IsCompleted = false;
                                    tempmessage.IsPartiallyFilled = true;
                                    tempmessage.IsPhotoExists = Convert.ToInt32(InspectionData.Tables[0].Rows[i]["TOTALIMAGE"]) == 0 ? false : true;
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_currently_inprogress_wish_to_continue";
                                    tempmessage.ModifiedOn = InspectionData.Tables[0].Rows[i]["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(InspectionData.Tables[0].Rows[i]["ModifiedOn"]);
                                    tempmessage.ResponseLinesID = Convert.ToInt32(InspectionData.Tables[0].Rows[i]["ResponseLinesID"]);
                                    tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[i]["WorkFlowID"]);
                                    tempmessage.IsActivityAllowed = true;
                                    continue;
                                }
                            }
                        }

                        // Reached only when this mandatory row has no response yet. If it is the
                        // requested step, CompletedInspectionData decides between a fresh start, a
                        // re-use prompt and a continue prompt.
                        if (Convert.ToInt32(InspectionData.Tables[0].Rows[i]["Sequence"]) == Convert.ToInt32(formmastersequence))
                        {
                            // Only the first row of CompletedInspectionData is read; any further
                            // rows are ignored.
                            if (CompletedInspectionData.Tables[0].Rows.Count > 0)
                            {
                                // IsActive false on that row means a finished earlier response
                                // exists, so the user is offered to re-use it. <%ModifiedOn%> is
                                // its ModifiedOn as a short date, or the current time when that
                                // column is null.
                                if (!Convert.ToBoolean(CompletedInspectionData.Tables[0].Rows[0]["IsActive"]))
                                {
                                    tempmessage.ResponseLinesID = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["ResponseLinesID"]);
                                    tempmessage.ModifiedOn = CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"]);
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("<%ModifiedOn%>", tempmessage.ModifiedOn.ToShortDateString()));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_previously_done_wish_to_re-use";
                                    tempmessage.IsCompleted = true;
                                }
                                else
                                {
                                    // An active row here means a response is still open. It is
                                    // offered for continuation with its own ids, time and photo
                                    // flag.
                                    tempmessage.IsCompleted = false;
                                    tempmessage.IsPartiallyFilled = true;
                                    tempmessage.IsPhotoExists = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["TOTALIMAGE"])==0? false : true;
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_currently_inprogress_wish_to_continue";
                                    tempmessage.ModifiedOn = CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"]);
                                    tempmessage.ResponseLinesID = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["ResponseLinesID"]);
                                    tempmessage.WorkFlowID = Convert.ToString(CompletedInspectionData.Tables[0].Rows[0]["WorkFlowID"]);
                                }
                                // Both completed-data cases allow the activity; only the label and
                                // the carried values differ.
                                tempmessage.IsActivityAllowed = true;
                            }
                            else
                            {
                                tempmessage.ResponseLinesID = 0;
                                tempmessage.ModifiedOn = DateTime.Now;
                                tempmessage.Message = "";
                                tempmessage.IsActivityAllowed = true;
                            }

                            // Chooses the workflow id to link to: none for the very first step,
                            // otherwise the preceding row's WorkFlowID. When that is empty and i
                            // is above 1, it falls back to the row two back; otherwise none. For
                            // example, at i = 2 with row 1 empty and row 0 holding "W7", the
                            // result is "W7". This overrides any WorkFlowID taken from
                            // CompletedInspectionData above, and every path ends the loop.
                            if ((isfirstSequence) && (i == 0))
                            {
                                tempmessage.WorkFlowID = "";
                                break;
                            }
                            else if (Convert.ToString(InspectionData.Tables[0].Rows[i - 1]["WorkFlowID"]) != "")
                            {
                                tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[i - 1]["WorkFlowID"]);
                                break;
                            }
                            else if (i > 1)
                            {
                                tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[(i - 1) - 1]["WorkFlowID"]);
                                break;
                            }
                            else
                            {
                                tempmessage.WorkFlowID = "";
                                break;
                            }
                        }
                        else
                        {
                            // A mandatory earlier step with no response blocks the request and
                            // names that step. Unlike the in-progress block above, WorkFlowID is
                            // left as it was.
                            List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                            param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                            param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                            param1.Add(new KeyValuePair<string, string>("<%PreviousActivityName%>", GetActivityName(Convert.ToString(InspectionData.Tables[0].Rows[i]["WorkFlowFormMasterID"]))));
                            param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                            tempmessage.MessageParameter = param1;
                            tempmessage.Message = "lbl_cannot_perform_first_complete_previous";
                            tempmessage.IsActivityAllowed = false;
                            tempmessage.ModifiedOn = DateTime.Now;
                            break;
                        }
                    }
                    else
                    {
                        // Optional steps are skipped unless they are the requested step. The
                        // requested one gets the same completed-data check and workflow id choice
                        // as in the mandatory branch.
                        if (Convert.ToInt32(InspectionData.Tables[0].Rows[i]["Sequence"]) == Convert.ToInt32(formmastersequence))
                        {
                            if (CompletedInspectionData.Tables[0].Rows.Count > 0)
                            {
                                if (!Convert.ToBoolean(CompletedInspectionData.Tables[0].Rows[0]["IsActive"]))
                                {
                                    tempmessage.ResponseLinesID = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["ResponseLinesID"]);
                                    tempmessage.ModifiedOn = CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"]);
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("<%ModifiedOn%>", tempmessage.ModifiedOn.ToShortDateString()));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_previously_done_wish_to_re-use";
                                    tempmessage.IsCompleted = true;
                                }
                                else
                                {
                                    tempmessage.IsCompleted = false;
                                    tempmessage.IsPartiallyFilled = true;
                                    tempmessage.IsPhotoExists = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["TOTALIMAGE"]) == 0 ? false : true;
                                    List<KeyValuePair<string, string>> param1 = new List<KeyValuePair<string, string>>();
                                    param1.Add(new KeyValuePair<string, string>("<%UnitNo%>", unitno));
                                    param1.Add(new KeyValuePair<string, string>("<%ActivityName%>", ActivityName));
                                    param1.Add(new KeyValuePair<string, string>("\\n", "\n"));
                                    tempmessage.MessageParameter = param1;
                                    tempmessage.Message = "lbl_currently_inprogress_wish_to_continue";
                                    tempmessage.ModifiedOn = CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(CompletedInspectionData.Tables[0].Rows[0]["ModifiedOn"]);
                                    tempmessage.ResponseLinesID = Convert.ToInt32(CompletedInspectionData.Tables[0].Rows[0]["ResponseLinesID"]);
                                    tempmessage.WorkFlowID = Convert.ToString(CompletedInspectionData.Tables[0].Rows[0]["WorkFlowID"]);
                                }
                                tempmessage.IsActivityAllowed = true;
                            }
                            else
                            {
                                tempmessage.ResponseLinesID = 0;
                                tempmessage.ModifiedOn = DateTime.Now;
                                tempmessage.Message = "";
                                tempmessage.IsActivityAllowed = true;
                            }

                            // Same workflow id fallback as in the mandatory branch; it also
                            // replaces the id read from the completed data.
                            if ((isfirstSequence) && (i == 0))
                            {
                                tempmessage.WorkFlowID = "";
                                break;
                            }
                            else if (Convert.ToString(InspectionData.Tables[0].Rows[i - 1]["WorkFlowID"]) != "")
                            {
                                tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[i - 1]["WorkFlowID"]);
                                break;
                            }
                            else if (i > 1)
                            {
                                tempmessage.WorkFlowID = Convert.ToString(InspectionData.Tables[0].Rows[(i - 1) - 1]["WorkFlowID"]);
                                break;
                            }
                            else
                            {
                                tempmessage.WorkFlowID = "";
                                break;
                            }
                        }
                    }
                }

                // The end entry is written only on success; an exception skips it and goes to the
                // catch.
                if (trace)
                {
                   LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
              
            }
            catch (Exception ex)
            {
                // When tracing was off, the input summary was never built, so it is built here to
                // give the exception entry the same parameters.
                if (methodEntryInputs == string.Empty)
                {
                    methodEntryInputs = "Parameters - formmastersequence:" + formmastersequence + Environment.NewLine + "userid:" + userid + Environment.NewLine + "isfirstSequence:" + isfirstSequence.ToString() + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
               
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodEntryInputs, "", ex.Message, ex.StackTrace);                
                // A bare throw rethrows, so the caller sees the original exception and stack trace
                // after the log entry.
                throw;
            }
            // If no row matched the requested sequence and nothing blocked, the result keeps
            // whatever new TemplateMessage() provided.
            return tempmessage;
        }


        #endregion

        #region "Report"
        /// <summary>
        /// This method creates the inspection report based on the responselinesid
        /// </summary>
        /// <param name="responselineid">Response lines id</param>
        /// <returns>Returns the created report files.</returns>
        public Dictionary<string, string> InspectionReport(string accesstoken, string responselineid, string productcategoryname, List<string> companylist, UserInfo user, string dealercode, bool isequipmentfound, string clienttimezoneoffset,bool isofflinesubmitted,string offlinesubmittedtime,bool ispreview, bool isupdate)
        {
            // Maps each generated report key to the value CreateInspectionReport yields, and is
            // returned in preview and update mode as well. Keys must be unique across all
            // templates: Dictionary.Add throws on a duplicate, and the outer catch logs and
            // rethrows.
            Dictionary<string, string> InspectionFileNames = new Dictionary<string, string>();
            string InspectionReportFileNames = string.Empty;
            // Report keys in creation order; joined with commas, they become the stored report
            // filename list.
            List<string> returnreports = new List<string>();
            // The per-template output name, which stays empty when only one template name is
            // given.
            string file = "";
            string htmltemplatename = string.Empty;
            TemplateInfo templateinfo = null;

            int extendformid = 0;
            string employeeid = String.Empty;
            string unitno = string.Empty;
            string serialno = string.Empty;
            DataSet filledtemplatedata = new DataSet();
            string formMasterId = string.Empty;
            string serviceOrderNo = String.Empty;
            string serviceCenter = String.Empty;
            string equipmentOffice = string.Empty;

            InspectionInfo inspInfo = null;
            List<FileAttachment> fileattachments = new List<FileAttachment>();
            List<PictureInfo> PictureInfo = null;
            List<PictureInfo> VideoInfo = null;
            List<SignatureInfo> SignatureInfo = null;
            List<WorkFlowInfo> workflowinfo;
            ApplicationConfig ApplicationConfig = null;
            string manufacturerPrefix = string.Empty;
            DataSet unitdata = null;
            // rentalInfo stays null unless the response row carries a rental contract number.
            RentalInfo rentalInfo = null;
            // idmsession stays empty unless the response row carries a rental contract number; it
            // is passed on only for rental responses.
            string idmsession = string.Empty;
            //flag to identify if rental contract present or not
            bool isRental = false;

            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string methodEntryInputs = string.Empty;            
            string exceptionInputs = string.Empty;

            // Created on every call and used only to read workflow details for rental responses.
            MELNELIN.Authorization.Business.AuthorizationManager MELNELINAuthorizationBusiness = new MELNELIN.Authorization.Business.AuthorizationManager();

            try
            {
                // Same trace gating as in VerifyWorkFlow, keyed on the user's id.
                bool trace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user.UserId.ToString());
                if (trace)
                {
                     // The access token is logged only as "***" or empty. The summary reads
                     // companylist[0], so with tracing on the list must hold at least one entry.
                     methodEntryInputs = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? string.Empty : "***") + Environment.NewLine + "userid:" + user.UserId.ToString() + Environment.NewLine + "responselinesid:" + responselineid + Environment.NewLine + "productcategoryname:"+ productcategoryname + Environment.NewLine+ "username:" + user.UserName.ToString() + Environment.NewLine+ "dealercode:"+ dealercode + Environment.NewLine + "isequipmentfound:" + isequipmentfound.ToString() + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "isofflinesubmitted:"+isofflinesubmitted.ToString() + Environment.NewLine + "offlinesubmittedtime:" + offlinesubmittedtime+ Environment.NewLine + "ispreview:" + ispreview.ToString() + Environment.NewLine + "isupdate:" + isupdate.ToString()+ Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine; LogUtility.AddLogDetails(user.UserId.ToString(), methodName, LoggingConstants.MSG_METHOD_START, methodEntryInputs, "", "", "");
                }
                
                    // Collaborators are shared instance fields created on first use, so later
                    // calls on the same manager reuse them.
                    if (this.Inspection == null)
                    {
                        this.Inspection = new Data.Inspection();
                    }

                    if (TemplateData == null)
                    {
                        TemplateData = new Template.Data.Template();
                    }
                     if (EquipmentData == null)
                    {
                        EquipmentData = new Equipment.Data.Equipment();
                    }
                    if (PicManager == null)
                    {
                        PicManager = new Picture.Business.PictureManager();
                    }
                    if (applicationconfiguration == null)
                    {
                        applicationconfiguration = new Application.Business.ApplicationConfiguration();
                    }

                    // Configuration is fetched per user and dealer; its SubmitInspectionInExtend
                    // setting later decides the Extend submission.
                    ApplicationConfig = this.applicationconfiguration.GetApplicationConfiguration(user.UserId.ToString(), dealercode);
                    // Images and videos come from the same call, told apart only by the media type
                    // argument. Both lists feed report creation and the background upload.
                    PictureInfo = PicManager.GetPictureURL("", responselineid, "image", companylist, "");
                    VideoInfo = PicManager.GetPictureURL("", responselineid, "video", companylist, "");
                    SignatureInfo = PicManager.GetSignatureURL("", responselineid, clienttimezoneoffset, companylist, user.UserId.ToString());
                    // The first fetch passes no manufacturer prefix. It supplies the unit number
                    // needed to look the prefix up, after which the template is fetched again.
                    filledtemplatedata = this.TemplateData.GetFilledTemplate(responselineid, productcategoryname, companylist, user.UserName, dealercode, user.UserId.ToString(), "");

                    // ExtendFormMasterID and EmployeeNo read here are used only for the Extend
                    // submission at the end.
                    if (filledtemplatedata != null && filledtemplatedata.Tables[0].Rows.Count > 0)
                    {
                        unitno = filledtemplatedata.Tables[0].Rows[0]["UnitNo"].ToString();
                        serialno = filledtemplatedata.Tables[0].Rows[0]["SerialNo"].ToString();
                        extendformid = Convert.ToInt32(filledtemplatedata.Tables[0].Rows[0]["ExtendFormMasterID"]);
                        employeeid = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["EmployeeNo"]);

                        // A rental contract counts as present only when the value is not blank,
                        // "0" or "undefined". A DB null reads as an empty string through ToString,
                        // so it counts as absent.
                        if (filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"] != null && filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"].ToString().Trim() != string.Empty 
                            && filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "0" && filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"].ToString() != "undefined")
                        {
                            rentalInfo = new RentalInfo();
                            rentalInfo.UnitNumber = filledtemplatedata.Tables[0].Rows[0]["UnitNo"].ToString();
                            rentalInfo.RentalContractNo = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["RentalContractNo"]);
                            rentalInfo.RentalPositionNo = Convert.ToString(filledtemplatedata.Tables[0].Rows[0]["RentalPositionNo"]);
                            //Set isrental flag to true if rental contractno is present
                            isRental = true;
                            // US5348167: Below logic is used to override workflow id for Rentals use case only. We need to get actual RentalContractLines workflow id but the same was not coming here. 
                            // This altough is possible because the same workflow is being used for Inspections and Rentals. So, hard-coded value as RentalContractLines was being used.
                            idmsession = "RentalContractLines";
                            // Looks for the workflow entry whose FormMasterID matches this
                            // response's form. The first match's IDMSession replaces the default
                            // session name; with no match, the default stays.
                            workflowinfo = MELNELINAuthorizationBusiness.GetWorkFlowDetails(dealercode, true, user.UserId.ToString());
                            for (int i = 0; i < workflowinfo.Count; i++)
                            {
                                if (filledtemplatedata.Tables[0].Rows[0]["FormMasterID"].ToString() == workflowinfo[i].FormMasterID.ToString())
                                {
                                    idmsession = workflowinfo[i].IDMSession;
                                    break;
                                }
                            }
                        }

                        // The unit lookup supplies the manufacturer prefix. When
                        // MANUFACTURERPREFIX is absent, the prefix stays empty and the re-fetch
                        // repeats the first call's arguments.
                        if (unitno != null && unitno != "")
                        {
                            unitdata = this.TemplateData.GetUnitData(accesstoken, unitno, companylist, user.UserId.ToString(), "");
                            if (unitdata != null && unitdata.Tables.Count > 0 && unitdata.Tables[0].Rows.Count > 0 && unitdata.Tables[0].Rows[0]["MANUFACTURERPREFIX"] != null)
                            {
                                manufacturerPrefix = unitdata.Tables[0].Rows[0]["MANUFACTURERPREFIX"].ToString().Trim();
                            }
                            // The re-fetched data replaces the first result, and every later step
                            // reads it.
                            filledtemplatedata = this.TemplateData.GetFilledTemplate(responselineid, productcategoryname, companylist, user.UserName, dealercode, user.UserId.ToString(), manufacturerPrefix);
                        }
                    }
                   
                    if (filledtemplatedata != null && filledtemplatedata.Tables[0].Rows.Count > 0)
                    {
                        // ResponseText holds the filled template as JSON; it is parsed into
                        // TemplateInfo for report rendering.
                        templateinfo = JSONHelper.JsonDeserialize<TemplateInfo>(filledtemplatedata.Tables[0].Rows[0]["ResponseText"].ToString());
                        serviceOrderNo = filledtemplatedata.Tables[0].Rows[0]["ServiceOrderNo"].ToString();
                        serviceCenter = filledtemplatedata.Tables[0].Rows[0]["ServiceCenter"].ToString().Trim();
                        // Each field with a stored UDSelectedOption has it parsed from JSON into a
                        // ConfigurationInfo list in UDSelectedOptionValue. Fields without one are
                        // left as they are.
                        foreach (SectionInfo sectioninfo in templateinfo.SectionInfo)
                        {
                            foreach (FieldInfo fieldinfo in sectioninfo.FieldInfo)
                            {
                                if (fieldinfo.UDSelectedOption != null)
                                {
                                    fieldinfo.UDSelectedOptionValue = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(fieldinfo.UDSelectedOption.ToString());
                                }
                            }
                        }
                        formMasterId = filledtemplatedata.Tables[0].Rows[0]["FormMasterID"].ToString();
                    }

                    // The second table names the HTML template or templates. Only its first row is
                    // read, and with no rows the name stays empty.
                    if (filledtemplatedata.Tables[1].Rows.Count > 0)
                    {
                        htmltemplatename = Convert.ToString(filledtemplatedata.Tables[1].Rows[0]["HtmlTemplateName"]);
                    }

                    // Performance entries before and after the template loop time the report
                    // creation.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "CreateInspectionReport starts, Layer: BUSINESS : " + responseid, 0);

                   // calls method to get EquipmentOfficeDesc data and pass it to report generator for bdf.
                    if (isequipmentfound)
                    {
                        // When equipment was found, unit data is fetched again (with no prefix
                        // argument) only to read EquipmentOfficeDesc for the reports. The value
                        // stays empty when no row comes back.
                        unitdata = this.TemplateData.GetUnitData(accesstoken, unitno, companylist, user.UserId.ToString(), "");
                        if (unitdata != null && unitdata.Tables.Count > 0 && unitdata.Tables[0].Rows.Count > 0)
                        {
                            equipmentOffice = unitdata.Tables[0].Rows[0]["EquipmentOfficeDesc"].ToString();
                        }

                    }

                // Preview and update runs skip this entry and every persisting step below: the
                // background upload, saving filenames, submitting and the Extend submission.
                if (!ispreview && !isupdate)
                {
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Start Method: CreateInsectionreport, Layer: SERVICE : ", 1);
                }
                
                    // HtmlTemplateName may list several templates separated by commas, and each is
                    // rendered as its own report.
                    string[] counter = htmltemplatename.Split(',');
                    if (counter != null)
                    {
                        for (int i = 0; counter.Length > i; i++)
                        {
                            // With several templates, each report gets its own output name: spaces
                            // become underscores and the part from the last dot on is dropped. For
                            // example, "Daily Check.html,Weld Report.html" yields "Daily_Check"
                            // then "Weld_Report". With a single name, file stays empty.
                            if (counter.Length > 1)
                            {
                                file = counter[i].ToString().Replace(' ', '_');
                                file = file.Substring(0, file.LastIndexOf('.'));
                            }

                            Dictionary<string, string> ReportFilesPath = new Dictionary<string, string>();
                            // CreateInspectionReport receives the template name, all gathered data
                            // and the output name. Each pair it yields is recorded in both the
                            // result map and the key list.
                            foreach (KeyValuePair<string, string> FilesPath in CreateInspectionReport(accesstoken, responselineid, templateinfo, filledtemplatedata, counter[i], PictureInfo, VideoInfo, SignatureInfo, formMasterId, companylist, ApplicationConfig, inspInfo, dealercode, user, unitno, serialno, ispreview, isupdate, serviceCenter, serviceOrderNo, equipmentOffice, file, rentalInfo))
                            {
                                InspectionFileNames.Add(FilesPath.Key, FilesPath.Value);
                                returnreports.Add(FilesPath.Key);
                            }
                        }
                    }
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "CreateInspectionReport ends, Layer: BUSINESS : " + responseid, 0);

                    if (!ispreview && !isupdate)
                    {
                        // The document handler is created on first use, before the upload thread
                        // starts.
                        if (dochandler == null) //US5657097
                        {
                            dochandler = new Document.Business.DocumentHandler();
                        }
                        //Optimization for fetching BDF responses
                        Thread thread = new Thread(() => triggeruploadToIDM(accesstoken, dealercode, responselineid, filledtemplatedata, user,companylist,PictureInfo,VideoInfo,ApplicationConfig));
                        // The upload runs on a new thread with the captured data. This method does
                        // not wait for it, and an exception thrown on that thread is not caught by
                        // the handlers here.
                        thread.Start();
                    }

                    // The report keys are comma-joined in the order they were produced.
                    InspectionReportFileNames = String.Join(",", returnreports.ToArray());

                    if (!ispreview && !isupdate)
                    {
                        // Rental responses save the filenames together with the session name found
                        // above; other responses use the overload without it.
                        if (!isRental) //US5619007: START
                        {
                            this.Inspection.SaveReportFilename(responselineid, InspectionReportFileNames, user.UserId.ToString());
                        }
                        else
                        {
                            this.Inspection.SaveReportFilename(responselineid, InspectionReportFileNames, user.UserId.ToString(), idmsession);
                        }//US5619007END
                    }

                    if (!ispreview && !isupdate)
                    {
                        // The inspection is submitted only after its report names are stored, with
                        // the offline flag and time passed as given.
                        this.Inspection.SubmitInspections(responselineid, false, companylist, user.UserName, isofflinesubmitted, offlinesubmittedtime, user.UserId.ToString());
                    }
                    
                    //US5791302 making new method call to submit weld inspection in EXTEND based on SubmitInspectionInExtend ApplicationConfig
                    if (!ispreview && !isupdate && ApplicationConfig.SubmitInspectionInExtend.ToLower() == "true")
                    {
                        // The Extend submission runs only when SubmitInspectionInExtend is "true"
                        // in any letter case and equipment was found.
                        if (isequipmentfound)
                        {
                            // Failures in this block are logged but not rethrown, so an Extend
                            // error does not fail a run that has already saved and submitted.
                            try
                            {
                                // The template is fetched once more with no product category, and
                                // its ResponseText is searched for the "meterreading" data source.
                                DataSet filledtemplatedatanew = this.TemplateData.GetFilledTemplate(responselineid, "", companylist, user.UserName, dealercode, user.UserId.ToString(), "");
                                string chunksdata = GetValueByDatasource(filledtemplatedatanew.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "meterreading", user.UserId.ToString());
                                // With no meter reading data, or an empty parsed list, the
                                // inspection is sent with reading 0.0 and sequence 0.
                                if ((chunksdata == "") || (chunksdata == null))
                                {
                                    this.Inspection.SubmitInspectionInExtend(unitno, extendformid, employeeid, companylist, responselineid, 0.0, 0, user.UserId.ToString());
                                }
                                else
                                {
                                    List<MeterReadingInfo> meterReadingInfoCollection = JSONHelper.JsonDeserialize<List<MeterReadingInfo>>(chunksdata);
                                    if ((meterReadingInfoCollection != null) && (meterReadingInfoCollection.Count > 0))
                                    {
                                        // Only the first meter reading is used. A replaced meter
                                        // sends LastReading and SequenceNo + 1; otherwise
                                        // CurrentReading and SequenceNo are sent. For example, a
                                        // replaced meter with LastReading 1250.5 and SequenceNo 3
                                        // sends 1250.5 and 4.
                                        this.Inspection.SubmitInspectionInExtend(unitno, extendformid, employeeid, companylist, responselineid, meterReadingInfoCollection[0].IsMeterReplaced ? meterReadingInfoCollection[0].LastReading : meterReadingInfoCollection[0].CurrentReading, meterReadingInfoCollection[0].IsMeterReplaced ? meterReadingInfoCollection[0].SequenceNo + 1 : meterReadingInfoCollection[0].SequenceNo, user.UserId.ToString());
                                    }
                                    else
                                    {
                                        this.Inspection.SubmitInspectionInExtend(unitno, extendformid, employeeid, companylist, responselineid, 0.0, 0, user.UserId.ToString());
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // Builds the input summary if tracing did not, so the swallowed
                                // error is still logged with its parameters.
                                if (methodEntryInputs == string.Empty)
                                {
                                     methodEntryInputs = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? string.Empty : "***") + Environment.NewLine + "userid:" + user.UserId.ToString() + Environment.NewLine + "responselinesid:" + responselineid + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + user.UserName.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "isequipmentfound:" + isequipmentfound.ToString() + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "isofflinesubmitted:" + isofflinesubmitted.ToString() + Environment.NewLine + "offlinesubmittedtime:" + offlinesubmittedtime + Environment.NewLine + "ispreview:" + ispreview.ToString() + Environment.NewLine + "isupdate:" + isupdate.ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                                }

                                LogUtility.AddLogDetails(user.UserId.ToString(), methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodEntryInputs, "", ex.Message, ex.StackTrace);
                            }
                        }
                     
                    }


                // The end entry is logged when the run gets this far; a swallowed Extend failure
                // does not prevent it.
                if (trace)
                {
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }                    

                    // Written after the end entry, in preview and update runs too, even though
                    // names are saved only in normal runs.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Report name saved in database, Layer: BUSINESS : " + responseid, 0);
            }

            catch (Exception ex)
            {
                // Same input summary as at entry; it also reads companylist[0].
                if (methodEntryInputs == string.Empty)
                {
                    methodEntryInputs = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? string.Empty : "***") + Environment.NewLine + "userid:" + user.UserId.ToString() + Environment.NewLine + "responselinesid:" + responselineid + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + user.UserName.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "isequipmentfound:" + isequipmentfound.ToString() + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "isofflinesubmitted:" + isofflinesubmitted.ToString() + Environment.NewLine + "offlinesubmittedtime:" + offlinesubmittedtime + Environment.NewLine + "ispreview:" + ispreview.ToString() + Environment.NewLine + "isupdate:" + isupdate.ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(user.UserId.ToString(), methodName, LoggingConstants.MSG_METHOD_EXCEPTION, methodEntryInputs, "", ex.Message, ex.StackTrace);
                // Rethrown unchanged, so reports created before the failure are not returned to
                // the caller.
                throw;
            }

            // Holds every report produced for the listed templates, keyed as
            // CreateInspectionReport yielded them.
            return InspectionFileNames;
        }
        #endregion
    }
}
