/*
 * Reports errors from the inspection rental workflow by e-mail and pushes rental contract status
 * changes for an inspection response line to the remote contract service.
 * UpdateContractStatusInExtend loads the state stored for the response line and looks up the unit
 * on the contract. It then either returns early with a message or calls the remote update, saves
 * the outcome and mails any error through rentalcontractmail. SendIDUploadErrorMail builds a
 * templated error mail with a text-file attachment named after the response line. Both lazily
 * create and reuse the shared TemplateData and Inspection instances, and both log start, end and
 * failure through LogUtility when trace logging applies to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Inspection.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.Equipment.Business;
using MELNELIN.eInspection.Utilities;
using System.Data;
using System.Drawing.Imaging;
using HtmlAgilityPack;
using System.Configuration;
using System.Reflection;
using Pechkin;
using Pechkin.Synchronized;
using MELNELIN.Picture.Business;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    public partial class InspectionManager
    {
        /// <summary>
        /// Sends an upload error notice for one response line and never throws: any failure while
        /// building or sending the mail is only logged in the catch below.
        /// </summary>
        public void SendIDUploadErrorMail(string responselineid, string dealercode, string currentcompany, string uploadmethod, System.Exception ex, string userid)
        {
            // The method name is appended to className so log entries from this method can be told
            // apart from other InspectionManager methods.
            string instanceIdentifier = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string methodParemeters = string.Empty;

            
            try
            {
                // Tracing needs both the global switch and a per-user check; when either is off,
                // no start or end entries are written, but exceptions are still logged.
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (traceLog) 
                {
                    // Reads ex.Message, so the exception passed in must not be null for the trace
                    // entry to be built.
                    methodParemeters = "Parameters - responselineid:" + responselineid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine
                    + "uploadmethod:" + uploadmethod + Environment.NewLine + "ex:" + ex.Message.ToString() + Environment.NewLine + "currentcompany:" + currentcompany + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, instanceIdentifier, LoggingConstants.MSG_METHOD_START, methodParemeters, "", "", "");
                }

                // Set email recipients and attachment file name and path
                List<string> toAddress = new List<string>();
                // Stays null unless the admin lookup below returns a list, and the mail is only
                // sent in that case.
                List<string> ccAddress = null;
                // The recipient comes from the eInspectionEmailGroup app setting; the same value
                // is later added to ccAddress as well.
                toAddress.Add(ConfigurationManager.AppSettings["eInspectionEmailGroup"]);
                //attachments
                List<FileAttachment> attachments = new List<FileAttachment>();
                FileAttachment objFileAttachment = new FileAttachment();
                objFileAttachment.filename = responselineid + ".txt";
                // Points at a file named after the response line in the performance-check folder,
                // for example "123.txt" under Constants.PERFORMANCE_CHECKPATH; this method does
                // not create the file itself.
                objFileAttachment.filepath = Constants.PERFORMANCE_CHECKPATH + @"\" + responselineid + ".txt";
                objFileAttachment.filetype = "txt";
                attachments.Add(objFileAttachment);
                MailCredentials cred = null;
                // SMTP settings are looked up per user and dealer, so different dealers can send
                // through different servers.
                var appConfig = new MELNELIN.Application.Business.ApplicationConfiguration();
               
                var configData = appConfig.GetApplicationConfiguration(userid, dealercode);
                cred = new MailCredentials();
                cred.Server = configData.SMTPServer;
                cred.Username = configData.SMTPUsername;
                cred.Password = configData.SMTPPassword;
                // Port and SSL flag are copied only when SSL is enabled; otherwise those
                // credential fields keep whatever MailCredentials defaults to.
                if (configData.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    cred.SMTPPort = configData.SMTPPort;
                    cred.SMTPSSLEnabled = configData.SMTPSSLEnabled;
                }

                MELNELIN.User.Data.User objUser = new MELNELIN.User.Data.User();
                // Selects active users with role '1' whose CompanyList equals currentcompany;
                // single quotes are doubled so a name such as O'Neil stays inside the SQL string
                // literal, and a null company becomes an empty string.
                string condition = "U.RoleId = '1' AND U.IsActive = '1' AND CompanyList= '" + (currentcompany ?? string.Empty).Replace("'", "''") + "'";
                var listOfAdmin = objUser.GetAllUsers("0", "0", condition, "");

                // The mail is sent whenever the lookup returns any list, including an empty one.
                if (listOfAdmin != null)
                {
                    ccAddress = new List<string>();
                    MELNELIN.Email.Business.EmailManager objEmail = new MELNELIN.Email.Business.EmailManager();
                    // The template result is used by index: element 0 fills the text body and
                    // element 1 the HTML body, so the list must hold at least two entries.
                    List<string> emailBody = objEmail.getTemplateBody("IDM_Image_Upload_Error", dealercode, "HTML", userid);
                    ccAddress.Add(ConfigurationManager.AppSettings["eInspectionEmailGroup"]);

                    // Placeholders are filled with the upload method, the response line id, and
                    // the message and stack trace of the reported exception.
                    string textbodydata = emailBody[0].Replace("{%uploadMethod%}", uploadmethod).
                             Replace("{%responselinesid%}", responselineid).
                             Replace("{%errormessage%}", ex.Message.ToString()).
                             Replace("{%stacktrace%}", ex.StackTrace);
                    string htmlbodydata = emailBody[1].Replace("{%uploadMethod%}", uploadmethod).
                             Replace("{%responselinesid%}", responselineid).
                             Replace("{%errormessage%}", ex.Message.ToString()).
                             Replace("{%stacktrace%}", ex.StackTrace);
                    // The configured from-address of the dealer is used as sender, and the single
                    // text-file attachment built above is passed along.
                    objEmail.SendEmail(cred, ccAddress, toAddress, htmlbodydata, textbodydata, configData.FromEmailAddress, attachments, null, false, userid, "", "", "");
                }

                if (traceLog) 
                {
                    LogUtility.AddLogDetails(userid, instanceIdentifier, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    
                }
            }
            catch (Exception e)
            {
                // When tracing was off, the parameter text was never built, so it is built here so
                // the exception entry still shows the inputs.
                if (methodParemeters == string.Empty)
                {
                    methodParemeters = "Parameters - responselineid:" + responselineid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine
                    + "uploadmethod:" + uploadmethod + Environment.NewLine + "ex:" + ex.Message.ToString() + Environment.NewLine + "currentcompany:" + currentcompany + Environment.NewLine;
                }

                // The exception is logged and swallowed, so callers get no sign that the error
                // mail failed.
                LogUtility.AddLogDetails(userid, instanceIdentifier, LoggingConstants.MSG_METHOD_EXCEPTION, methodParemeters, "", e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// Decides whether the rental line for a unit needs a status change, calls the remote
        /// contract service when it does, and returns a RentalInfo whose Message, IsStatusUpdated,
        /// RentalStatus and RentalQuery tell the caller the outcome; companylist must hold at least
        /// one entry, because element 0 is used as the company throughout.
        /// </summary>
        public RentalInfo UpdateContractStatusInExtend(string responselineid, string question, string answer, string questioncode, string unitno, string rentalcontractno, string rentalpositionno, string customercode, List<string> companylist, string employeeno, string dealercode)
        {
            MELNELIN.eInspection.ZensaTra.UpdateRentalContractStatus.changeStatusOfRentalLinesResponseType updateContractresponse = null;
            string instanceIdentifier = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string methodParemeters = string.Empty;
            
            // TemplateData is a shared field created on first use and then reused for every label
            // translation in this method.
            if (TemplateData == null)
                TemplateData = new Template.Data.Template();
            string strbdequery = string.Empty;
            RentalQuery rentalQueryResp = new RentalQuery();
            DataSet dsinspectionNo = null;
            // rentalinfo is built from the inputs and returned in every path that does not throw,
            // with its Message filled by whichever branch below applies.
            RentalInfo rentalinfo = new RentalInfo();
            RentalQuery rentalQuery = new RentalQuery();
            string errorMessage = String.Empty;
            string isstatusupdated = "";
            string prevrentalactivitystatusupdated = "";
            string currentactivity = "";
            string prevrentalactivity = "";
            string dataStackErrorMessage = "";

         try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);

                if (traceLog) 
                {
                    methodParemeters = "Parameters - responselineid:" + responselineid + Environment.NewLine + "question:" + question + Environment.NewLine + "answer:" + answer
                    + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno 
                    + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + Environment.NewLine + "questioncode:" + questioncode + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, instanceIdentifier, LoggingConstants.MSG_METHOD_START, methodParemeters, "", "", "");
                    
                }
                rentalQuery.Answer = answer;
                rentalQuery.Question = question;
                rentalQuery.QuestionCode = questioncode;
                rentalinfo.RentalContractNo = rentalcontractno;
                rentalinfo.RentalPositionNo = rentalpositionno;
                rentalinfo.UnitNumber = unitno;
                rentalinfo.CustomerCode = customercode;
                rentalinfo.RentalQuery = rentalQuery;

                // Starts empty so that, when no stored row exists, the answer below starts a new
                // stack instead of appending to one.
                rentalinfo.QuestionAnswerStack = string.Empty;
                rentalinfo.Message = string.Empty;
                MELNELIN.eInspection.ZensaTra.RentalContract rentalContract = null;
                string unitstatus = "";
                string newstatus = "";
                bool doesunitexit = true;

                if (Inspection == null)
                    Inspection = new MELNELIN.Inspection.Data.Inspection();

                // Loads what was stored earlier for this response line: the question/answer stack,
                // whether the status is already updated, the previous and current activity codes,
                // and the last error message.
                dsinspectionNo = Inspection.GetQuestionAnswerData(responselineid, rentalcontractno, rentalpositionno, employeeno);
                if (dsinspectionNo != null)
                {
                    if (dsinspectionNo.Tables.Count > 0)
                    {
                        if (dsinspectionNo.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row of the first table is read; a missing column in
                            // that row makes the DataRow indexer throw, which ends in the outer
                            // catch and is rethrown.
                            rentalinfo.QuestionAnswerStack = dsinspectionNo.Tables[0].Rows[0]["QuestionAnswerData"].ToString();
                            isstatusupdated = dsinspectionNo.Tables[0].Rows[0]["IsStatusUpdated"].ToString();
                            prevrentalactivitystatusupdated = dsinspectionNo.Tables[0].Rows[0]["PreviousRentalActivityStatusUpdated"].ToString();
                            currentactivity = dsinspectionNo.Tables[0].Rows[0]["CurrentActivity"].ToString();
                            prevrentalactivity = dsinspectionNo.Tables[0].Rows[0]["PreviousRentalActivity"].ToString();
                            dataStackErrorMessage = dsinspectionNo.Tables[0].Rows[0]["ErrorMessage"].ToString();
                        }
                    }
                }

                // With an answer present, no contract lookup is done, so newstatus stays empty and
                // doesunitexit stays true; unless currentactivity is also empty, the code later
                // falls through to the remote update carrying the grown stack.
                if (answer != null && answer != "")
                {
                    if (rentalinfo.QuestionAnswerStack != null && rentalinfo.QuestionAnswerStack != "")
                    {
                        // Entries are joined as code-answer pairs separated by "|": a stack of
                        // "Q1-Yes" with questioncode "Q2" and answer "No" becomes "Q1-Yes|Q2-No".
                        rentalinfo.QuestionAnswerStack = rentalinfo.QuestionAnswerStack.ToString() + "|" + questioncode + "-" + answer;
                    }
                    else
                    {
                        rentalinfo.QuestionAnswerStack = questioncode + "-" + answer;
                    }
                }
                else
                {
                    // Verify that unit is in the rental contract or not
                    if (rentalContract == null)
                        rentalContract = new MELNELIN.eInspection.ZensaTra.RentalContract();

                    // Fetches all lines of the contract for the first company; if nothing usable
                    // comes back, doesunitexit stays true and newstatus stays empty.
                    var responseData = rentalContract.GetRentalContractLines(rentalinfo.RentalContractNo, 0, 0, "", "", "", "", "", companylist[0], "");
                    if (responseData != null && responseData.DataArea != null && responseData.DataArea.Length > 0 && responseData.DataArea[0].rentalContractLine != null)
                    {
                        int rowCount = responseData.DataArea[0].rentalContractLine.Length;
                        bool isUnitExist = false;
                        for (int count = 0; count < rowCount; count++)
                        {
                            // A line matches only when both the unit number and the position
                            // number are equal, with case-sensitive string comparison.
                            if (unitno == responseData.DataArea[0].rentalContractLine[count].rentalUnitNumber && rentalpositionno == responseData.DataArea[0].rentalContractLine[count].rentalPositionNumber)
                            {
                                isUnitExist = true;
                                // The status is trimmed before the case-insensitive comparisons
                                // below, so " Delivered " maps the same as "delivered".
                                unitstatus = responseData.DataArea[0].rentalContractLine[count].rentalStatus.Trim();
                                if (unitstatus != null && unitstatus != "")
                                {
                                    // Status names map to activity codes: "delivered" gives "4"
                                    // and "returned" gives "1", the same codes that
                                    // currentactivity holds for check-out and check-in.
                                    if (unitstatus.ToLower() == "delivered")
                                    {
                                        newstatus = "4";
                                        break;
                                    }
                                    else if (unitstatus.ToLower() == "returned")
                                    {
                                        newstatus = "1";
                                        break;
                                    }
                                    else if (unitstatus.ToLower() == "linked to delivery")
                                    {
                                        // A line linked to a delivery gets no target code, so it
                                        // can only match an empty currentactivity or go on to the
                                        // remote update.
                                        newstatus = "";
                                        break;
                                    }
                                    else
                                    {
                                        // Any other non-empty status is treated as if the unit
                                        // were not on the contract, which leads to the
                                        // not-in-contract message.
                                        doesunitexit = false;
                                        break;
                                    }
                                }
                                // An empty status stops the search as well, leaving newstatus
                                // empty and doesunitexit true.
                                break;

                            }
                        }
                        // When no line matched the unit and position, the unit counts as missing
                        // from the contract.
                        if (!isUnitExist)
                        {
                            doesunitexit = false;
                        }
                    }
                }
                
                // Status update
                string unitstatusupdate = string.Empty;
                // Every message below gets the unit number filled in, and the pair for a literal
                // backslash-n maps it to a real newline.
                var replacements = new List<KeyValuePair<string, string>>()
                                    {
                                        new KeyValuePair<string, string>("<%UnitNo%>", unitno),
                                        new KeyValuePair<string, string>(@"\n", "\n")
                                    };
                // A stored value of "True" (how a boolean column prints) or "1" counts as already
                // updated: the stored error message is returned as-is, no remote call is made and
                // nothing is saved again.
                if (isstatusupdated.ToLower() == "true" || isstatusupdated == "1")
                {
                    rentalinfo.Message = dataStackErrorMessage;
                    rentalinfo.IsStatusUpdated = true;

                }
                else if (prevrentalactivity == currentactivity && (prevrentalactivitystatusupdated.ToLower() == "true" || prevrentalactivitystatusupdated == "1"))
                {
                    // Activity codes "1" and "4" are shown as the translated check-in and
                    // check-out labels; any other code is inserted into the message unchanged.
                    if (currentactivity == "1")
                    {
                        currentactivity = TemplateData.GetTranslation("", "lbl_Check_in");
                    }
                    else if (currentactivity == "4")
                    {
                        currentactivity = TemplateData.GetTranslation("", "lbl_Check_out");
                    }
                    replacements.Add(new KeyValuePair<string, string>("<%ActivityName%>", currentactivity));
                    rentalinfo.IsStatusUpdated = true;
                    unitstatusupdate = TemplateData.GetTranslation("", "lbl_Rental_Status_is_updated_in_previous");
                    rentalinfo.Message = Helper.CreateMessage(unitstatusupdate, replacements);

                }
                else
                {
                    // The branches below return a message without calling the remote service and
                    // without saving to the question/answer store.
                    if (!doesunitexit)
                    {
                        unitstatusupdate = TemplateData.GetTranslation("", "lbl_Unit_not_in_Rental_Contract");
                        rentalinfo.Message = Helper.CreateMessage(unitstatusupdate, replacements);
                    }
                    else if (newstatus == "1")
                    {
                        // A returned unit ("1") always yields the already-returned message,
                        // whatever the current activity is.
                        rentalinfo.IsStatusUpdated = true;
                        rentalinfo.RentalStatus = unitstatus;
                        replacements.Add(new KeyValuePair<string, string>("<%UnitStatus%>", unitstatus));
                        unitstatusupdate = TemplateData.GetTranslation("", "lbl_Rental_line_status_has_not_been_changed_already_return");
                        rentalinfo.Message = Helper.CreateMessage(unitstatusupdate, replacements);
                    }
                    else if (newstatus == currentactivity)
                    {
                        // The line is already in the state this activity would set, for example
                        // currentactivity "4" with a delivered unit, so no change is requested.
                        rentalinfo.IsStatusUpdated = true;
                        rentalinfo.RentalStatus = unitstatus;
                        replacements.Add(new KeyValuePair<string, string>("<%UnitStatus%>", unitstatus));
                        unitstatusupdate = TemplateData.GetTranslation("", "lbl_Rental_line_status_has_not_been_changed_already_state");
                        rentalinfo.Message = Helper.CreateMessage(unitstatusupdate, replacements);
                    }
                    else
                    {
                        // Only this branch calls the remote service, saves the result and may send
                        // an error mail.
                        var objtemplateinfo = new MELNELIN.eInspection.ZensaTra.RentalContract();
                        try
                        {
                            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, " 2 : CYRANIA call ", 0);
                            // A failure of the call is caught right below, so processing continues
                            // with a null response and the exception text as message.
                            updateContractresponse = objtemplateinfo.UpdateContractStatusInExtend(rentalinfo, companylist[0], employeeno);
                        }
                        catch (Exception e)
                        {
                            rentalQueryResp.QuestionCode = "";
                            rentalQueryResp.Question = "";
                            rentalQueryResp.Answer = "";
                            // Setting Message here keeps the null-response branch further down
                            // from overwriting the exception text with the generic null-response
                            // label.
                            rentalinfo.Message = e.Message;
                            errorMessage = e.Message;
                        }

                        // Only the first entry of DataArea is read.
                        if (updateContractresponse != null && updateContractresponse.DataArea != null && updateContractresponse.DataArea.Length > 0)
                        {
                            rentalQueryResp.QuestionCode = updateContractresponse.DataArea[0].questionCode;
                            rentalQueryResp.Question = updateContractresponse.DataArea[0].question;
                            rentalQueryResp.Answer = updateContractresponse.DataArea[0].answer;
                            // The question code "tdext0037" is treated as a failure: the returned
                            // question text becomes the error, and the question fields passed back
                            // to the caller are cleared.
                            if (rentalQueryResp.QuestionCode == "tdext0037")
                            {
                                unitstatusupdate = TemplateData.GetTranslation("", "lbl_System_was_unable_to_update_Rental_Contract_status_due_to_reasons");
                                rentalinfo.Message = unitstatusupdate + ": <br>" + updateContractresponse.DataArea[0].question;
                                errorMessage = updateContractresponse.DataArea[0].question;
                                rentalQueryResp.QuestionCode = "";
                                rentalQueryResp.Question = "";
                                rentalQueryResp.Answer = "";
                            }
                            // A non-empty mesg overrides any message set above.
                            if (updateContractresponse.DataArea[0].mesg != null && updateContractresponse.DataArea[0].mesg != "")
                            {
                                // The exact service text about units not being at the delivery
                                // office is swapped for translated labels; any other text is
                                // passed through unchanged.
                                if (updateContractresponse.DataArea[0].mesg == "Units are not located at the Delivery Office.Continue?=No")
                                {
                                    unitstatusupdate = TemplateData.GetTranslation("", "lbl_System_was_unable_to_update_Rental_Contract_status_due_to_reasons");
                                    string notLocatedAtDelivery = TemplateData.GetTranslation("", "lbl_Units_are_not_located_at_the_Delivery_Office");
                                    rentalinfo.Message = unitstatusupdate + ": <br>" + notLocatedAtDelivery;
                                    errorMessage = notLocatedAtDelivery;
                                }
                                else
                                {
                                    rentalinfo.Message = updateContractresponse.DataArea[0].mesg;
                                    errorMessage = updateContractresponse.DataArea[0].mesg;
                                }
                            }
                            // The outcome is judged by whether the service reports a changed
                            // status, independent of the messages set above.
                            if (updateContractresponse.DataArea[0].oldStatus == updateContractresponse.DataArea[0].newStatus)
                            {
                                rentalinfo.IsStatusUpdated = false;
                            }
                            else
                            {
                                rentalinfo.IsStatusUpdated = true;
                                // A real status change clears errorMessage, so no error mail is
                                // sent even when mesg carried text.
                                errorMessage = "";
                            }
                            if (updateContractresponse.DataArea[0].inspectionDetails != null && updateContractresponse.DataArea[0].inspectionDetails.Length > 0)
                            {
                                // Only the first inspection number returned is kept, and it is
                                // saved with the response line below.
                                rentalQueryResp.InspectionNo = updateContractresponse.DataArea[0].inspectionDetails[0].inspectionNo;
                            }
                            else
                            {
                                // Log a message when the response carries no inspection details.
                                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "Error in CYRANIA response : " + updateContractresponse.DataArea[0].mesg, 0);
                            }
                        }
                        else if (updateContractresponse != null && updateContractresponse.InformationArea[0] != null && ((MELNELIN.eInspection.ZensaTra.UpdateRentalContractStatus.Message)updateContractresponse.InformationArea[0]).messageText.Length > 0)
                        {
                            // When DataArea is empty, the first InformationArea entry is cast to
                            // the service message type and its text becomes the error; an empty
                            // InformationArea makes the indexer throw into the outer catch.
                            rentalQueryResp.QuestionCode = "";
                            rentalQueryResp.Question = "";
                            rentalQueryResp.Answer = "";
                            rentalinfo.Message = ((MELNELIN.eInspection.ZensaTra.UpdateRentalContractStatus.Message)updateContractresponse.InformationArea[0]).messageText.ToString();
                            errorMessage = rentalinfo.Message;
                            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, " Error msg  Informationarea : " + errorMessage, 0);
                        }
                        else if (updateContractresponse == null && rentalinfo.Message == "")
                        {

                            rentalQueryResp.QuestionCode = "";
                            rentalQueryResp.Question = "";
                            rentalQueryResp.Answer = "";
                            // This branch is reached only when the call returned null without
                            // throwing, since a thrown call already set Message.
                            unitstatusupdate = TemplateData.GetTranslation("", "lbl_CYRANIA_response_is_null");
                            rentalinfo.Message = unitstatusupdate;
                            errorMessage = unitstatusupdate;
                            Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "Error in CYRANIA response : cyrania response was null ", 0);
                        }

                        // The caller receives the question data returned by the service, which is
                        // empty in every error branch above.
                        rentalinfo.RentalQuery = rentalQueryResp;
                        Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "Start Method: UpdateExtendInspectionNo , Layer: SERVICE : Inspection number received from CYRANIA " + strbdequery, 0);

                        #region Format Message

                        // These pairs pair each comma with ".<br/>" and each "|" with "<br/>", so
                        // multi-part service messages are shown over several lines in HTML.
                        var replacementsMsg1 = new List<KeyValuePair<string, string>>()
                                {
                                    new KeyValuePair<string, string>(",", ".<br/>"),
                                    new KeyValuePair<string, string>(@"|", "<br/>"),
                                    new KeyValuePair<string, string>(@"\n", "\n")
                                };
                        // Formatting is skipped when the message is empty.
                        if (rentalinfo != null && rentalinfo.Message != "")
                        {
                            rentalinfo.Message = Helper.CreateMessage(rentalinfo.Message, replacementsMsg1);
                        }

                        #endregion

                        // Saves the formatted message, the grown stack and the status flag, so a
                        // later call for the same response line reads them back at the top of this
                        // method.
                        Inspection.SaveQuestionAnswerData(responselineid, rentalQueryResp.InspectionNo, rentalinfo.Message, rentalinfo.QuestionAnswerStack, rentalinfo.IsStatusUpdated, employeeno);

                        // A mail is sent only when an error message survives, which is never the
                        // case after a real status change.
                        if (errorMessage != null && errorMessage != "")
                        {
                            #region Format Message
                            errorMessage = Helper.CreateMessage(errorMessage, replacementsMsg1);
                            #endregion

                            // The error is formatted with the same pairs as the message before
                            // being mailed, and it is sent for the first company in the list.
                            rentalcontractmail(errorMessage, responselineid, unitno, dealercode, companylist[0], true, rentalcontractno, employeeno);
                        }


                    }
                }
                if (traceLog) 
                {
                    LogUtility.AddLogDetails(employeeno, instanceIdentifier, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception e)
            {

                // Builds the parameter text if tracing did not, reading companylist[0] again.
                if (methodParemeters == string.Empty)
                {
                    methodParemeters = "Parameters - responselineid:" + responselineid + Environment.NewLine + "question:" + question + Environment.NewLine + "answer:" + answer
                    + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno 
                    + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + Environment.NewLine + "questioncode:" + questioncode + Environment.NewLine;
                }

                LogUtility.AddLogDetails(employeeno, instanceIdentifier, LoggingConstants.MSG_METHOD_EXCEPTION, methodParemeters, "", e.Message, e.StackTrace);
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "error in Method UpdateContractStatusInExtend,Layer: SERVICE error message: " + e.Message + "Stack Trace : " + e.StackTrace, 0);
                // Unlike SendIDUploadErrorMail, failures here are logged to both logs and then
                // rethrown to the caller.
                throw;
            }
            // Reached after any branch that did not throw; early branches return a message without
            // having saved anything.
            return rentalinfo;
        }

        /// <summary>
        /// Returns the first installed image encoder whose MIME type equals mimeType exactly, for
        /// example "image/jpeg", or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            // The encoder list is fetched again on every call; nothing is cached.
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                // The comparison is case-sensitive, so "IMAGE/JPEG" would not match "image/jpeg".
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            // Callers have to handle null for a MIME type that no installed encoder reports.
            return null;
        }
    }
}
