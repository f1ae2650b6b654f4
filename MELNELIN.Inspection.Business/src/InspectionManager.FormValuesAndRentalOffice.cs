/*
 * Partial InspectionManager members that read answers out of a filled inspection form's JSON
 * response, check its mandatory answers, report upload state and keep a rental contract's return
 * office in step with the office picked on the form. UpdateRentalContractOffice drives the main
 * path. It loads the filled template and asks GetValueByDatasource for the 'rentalservicecenters'
 * answer. It then compares that answer with the rental line's office code and, when they differ,
 * posts an XML update to a configured URL. Any failure there is logged, mailed through
 * rentalcontractmail and rethrown. The status and file-list methods share the Inspection data
 * object, which is created on first use.
 */
using MELNELIN.Authorization.Business;
using MELNELIN.Document.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Email.Business;
using MELNELIN.Inspection.Data;
using MELNELIN.Picture.Business;
using MELNELIN.Template.Data;
using MELNELIN.Application.Business;
using HtmlAgilityPack;
using Pechkin;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using MELNELIN.Equipment.Data;
using MELNELIN.Equipment.Business;
using MELNELIN.User.Data;
using System.Security.Cryptography;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    public partial class InspectionManager
    {
        #region Public Methods

        //SetAddress method added to change the client address from multiple commas to one comma
        public bool SetAddress(string address)
        {
            //1st step 
            if (address.Contains(",,"))
            {
                // Collapses every run of commas into one by repeating the ',,' to ',' replacement
                // through recursion until none remain, then trims commas at both ends and stores
                // the result in Address. Example: ',,a,,,b,' becomes ',a,,b,', then ',a,b,', and
                // finally 'a,b'. Every path returns false, so the return value can't tell a caller
                // whether anything changed, and a null address throws on Contains.
                address = address.Replace(",,", ",");
                return SetAddress(address); //means do once again SetAddress for replace extra comma with single comma
            }
            else
            {
                //2nd step
                address = address.TrimStart(new Char[] { ',' });
                // Trimming runs only once no double commas remain, so any leading or trailing run
                // has already shrunk to a single comma here.
                address = address.TrimEnd(new Char[] { ',' });
                this.Address = address;
                return false; // here return false because we need to get out of loop 
            }

        }

        //GetValueByDatasource method added to get response for work order response
        private string GetValueByDatasource(string responsetext, string datasource,string userid)
        {
            // Returns the answer stored for one field of the response JSON, chosen by datasource,
            // or an empty string when nothing matches. A field with a DataSource matches on that
            // DataSource and, failing that, on its FieldId. A field without a DataSource can match
            // as a question on QuestionText, or as a textbox on FieldName or FieldId. Every
            // comparison lowercases and trims only the field side, so datasource must already be
            // lower case, as the 'rentalservicecenters' key from UpdateRentalContractOffice is.
            string returnvalue = string.Empty;

            string selectedvalue = string.Empty;
            //deserialize the response text
            Template.Data.Template template = new Template.Data.Template();
            TemplateInfo responsetemplateinfo = null;
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;

            try
            {
                // Tracing runs only when logging is on globally and enabled for this user.
                // Otherwise parameters stays empty, and the catch block tests that to decide
                // whether to build it.
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (logEnable)
                {
                    parameters = "Parameters - responsetext:" + responsetext + Environment.NewLine + "userid:" + userid + Environment.NewLine + "datasource:" + datasource + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
            
                // A datasource longer than four characters that starts with 'lbl_' is treated as a
                // label key and replaced by its translation before matching, so a value of exactly
                // 'lbl_' is left untouched.
                if (datasource != null && datasource.ToString().Length > 4 && datasource.ToString().Substring(0, 4) == "lbl_")
                {
                    datasource = template.GetTranslation("", datasource);
                }
                // A malformed response or one without SectionInfo throws here. The catch block
                // logs the error and rethrows it to the caller.
                responsetemplateinfo = JSONHelper.JsonDeserialize<TemplateInfo>(responsetext);
                //deserialize the multiselection answer text
                foreach (SectionInfo section in responsetemplateinfo.SectionInfo)
                {
                    foreach (FieldInfo item in section.FieldInfo)
                    {
                        if (item.UDSelectedOption != null)
                        {
                            // Each field's UDSelectedOption string is decoded into
                            // UDSelectedOptionValue. The matching below reads only the raw
                            // strings, so this decoding does not change the returned value.
                            item.UDSelectedOptionValue = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(item.UDSelectedOption.ToString());
                        }
                    }
                    // For every outer section the whole template is scanned again. Within a
                    // section, break normally stops at the first matching field, but a match in a
                    // later section overwrites an earlier one. The value written last is returned.
                    if (responsetemplateinfo != null)
                    {
                        foreach (SectionInfo secinfo in responsetemplateinfo.SectionInfo)
                        {
                            if (secinfo.FieldInfo != null)
                            {
                                foreach (FieldInfo HeaderField in secinfo.FieldInfo)
                                {
                                    if (HeaderField.DataSource != null)
                                    {
                                        // When the DataSource matches, the FieldType decides where
                                        // the value comes from. A textbox or a label ends this
                                        // section's field scan on a match even when its value is
                                        // empty, so an empty answer leaves the previous value in
                                        // place.
                                        if (HeaderField.DataSource.ToLower().Trim() == datasource)
                                        {
                                            if (HeaderField.FieldType.ToLower().Trim() == "textbox")
                                            {
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    // Only the first entry of SelectedOption is read. An
                                                    // empty or null first entry keeps whatever value an
                                                    // earlier section produced.
                                                    if (HeaderField.SelectedOption[0] != "" && HeaderField.SelectedOption[0] != null)
                                                    {
                                                        selectedvalue = HeaderField.SelectedOption[0];
                                                    }
                                                }
                                                break;
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "dropdown")
                                            {
                                                // A dropdown stores an option key in
                                                // SelectedOption[0], and the returned text is the
                                                // Value of the Options entry with that key. Example:
                                                // SelectedOption ['2'] with Options
                                                // {'1':'North','2':'South'} gives 'South'. A
                                                // dropdown with no SelectedOption does not break, so
                                                // scanning goes on to the next field.
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    // The selected key is looked up in Options. If no
                                                    // option has that key, the value is left as it was.
                                                    var data = from gr in HeaderField.Options.AsEnumerable() where gr.Key == HeaderField.SelectedOption[0].ToString() select new { Value = gr.Value };
                                                    if (data != null && data.Any())
                                                    {
                                                        if (data.ToList()[0].Value != "")
                                                        {
                                                            selectedvalue = data.ToList()[0].Value;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "label")
                                            {
                                                // A label with no selection leaves the value as it was.
                                                if (HeaderField.SelectedOption != null && HeaderField.SelectedOption[0] != "")
                                                {
                                                    selectedvalue = HeaderField.SelectedOption[0];
                                                }
                                                break;
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "attachmentlist")
                                            {
                                                // Attachment lists and meter lists return their raw
                                                // UDSelectedOption string unchanged. When it is null
                                                // the scan continues with the next field instead of
                                                // stopping.
                                                if (HeaderField.UDSelectedOption != null)
                                                {
                                                    selectedvalue = HeaderField.UDSelectedOption;
                                                    break;
                                                }
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "meterlist")
                                            {
                                                if (HeaderField.UDSelectedOption != null)
                                                {
                                                    selectedvalue = HeaderField.UDSelectedOption;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (HeaderField.FieldId.Trim().ToLower() == datasource)
                                        {
                                            // Reached when a field has a DataSource that differs
                                            // from the key, so the field can still be found by its
                                            // FieldId. Its first selected value is taken whatever
                                            // its FieldType.
                                            if (HeaderField.SelectedOption != null)
                                            {
                                                if (HeaderField.SelectedOption[0] != "")
                                                {
                                                    selectedvalue = HeaderField.SelectedOption[0];
                                                }
                                            }
                                            break;

                                        }
                                    }
                                    else if (HeaderField.FieldType != null && HeaderField.FieldType.ToLower().Trim() == "question")
                                    {

                                        // Question fields without a DataSource match on
                                        // QuestionText. The answer key in SelectedOption[0] is
                                        // looked up in AnswerText, and the Value of the first
                                        // entry with that key is used. Example: key '1' with
                                        // AnswerText {'1':'Yes','2':'No'} gives 'Yes'. This branch
                                        // has no break, so a later matching field in the same
                                        // section overwrites it.
                                        if (HeaderField.SelectedOption != null)
                                        {
                                            if (HeaderField.SelectedOption[0] != null)
                                            {
                                                if (HeaderField.QuestionText.Trim().ToLower() == datasource)
                                                {
                                                    var matchingAnswers = from x in HeaderField.AnswerText.AsEnumerable()
                                                                 where x.Key == HeaderField.SelectedOption[0].ToString()
                                                                 select new
                                                                 {
                                                                     x
                                                                 };
                                                    if (matchingAnswers.ToList().Count > 0)
                                                    {
                                                        selectedvalue = matchingAnswers.ToList()[0].x.Value;
                                                    }

                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Textbox fields without a DataSource match on FieldName
                                        // first and then on FieldId. Field types other than
                                        // question and textbox without a DataSource are never
                                        // matched.
                                        if (HeaderField.FieldType != null && HeaderField.FieldType.ToLower().Trim() == "textbox")
                                        {
                                            if (HeaderField.FieldName.Trim().ToLower() == datasource)
                                            {
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    if (HeaderField.SelectedOption[0] != "")
                                                    {
                                                        selectedvalue = HeaderField.SelectedOption[0];
                                                    }
                                                }
                                                break;
                                            }
                                            else if (HeaderField.FieldId.Trim().ToLower() == datasource)
                                            {
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    if (HeaderField.SelectedOption[0] != "")
                                                    {
                                                        selectedvalue = HeaderField.SelectedOption[0];
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }

                                }

                            }

                        }
                    }
                }
            

                if (logEnable)
                {
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                // When tracing was off, parameters is built here so the exception entry still
                // records the inputs; the exception is then rethrown unchanged.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - responsetext:" + responsetext + Environment.NewLine + "userid:" + userid + Environment.NewLine + "datasource:" + datasource + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // An empty string means no matching field carried a usable value.
            return selectedvalue;

        }
  
        //rentalcontractmail is for sending mail when rental response line is null and status updation fail in CYRANIA
        private void rentalcontractmail(string message, string responselinesid, string unitno, string dealercode, string currentcompany, bool isstatusupdatefail, string rentalcontractno, string userid)
        {
            // Sends one error mail to the address in the 'eInspectionEmailGroup' app setting. It
            // uses the 'RentalContract_Error' template when isstatusupdatefail is true and
            // 'RentalReturnOffice_Error' otherwise. The only caller in view,
            // UpdateRentalContractOffice, passes false. Exceptions are logged and rethrown, so a
            // failure while mailing reaches the caller.
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;

            try
            {
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (logEnable)
                {
                    parameters = "Parameters - message:" + message + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "currentcompany:" + currentcompany + Environment.NewLine + "isstatusupdatefail:" + isstatusupdatefail.ToString() + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
            
                List<string> ccArray = null;
                List<string> toArray = null;
                List<string> bodytypes = new List<string>();

                MailCredentials mailCredentials = null;
                Application.Business.ApplicationConfiguration applicationconfiguration1 = null;
                if (applicationconfiguration1 == null)
                {
                    applicationconfiguration1 = new Application.Business.ApplicationConfiguration();
                }
                // SMTP server, user, password and sender address all come from the dealer's
                // application configuration, loaded for this user.
                MELNELIN.eInspection.Entities.ApplicationConfig applicationconfiguration =
                    applicationconfiguration1.GetApplicationConfiguration(userid, dealercode);
                

                mailCredentials = new MailCredentials();

                //from email id is for mail triggered error in window service mail not sent
                mailCredentials.Server = applicationconfiguration.SMTPServer;
                mailCredentials.Username = applicationconfiguration.SMTPUsername;
                mailCredentials.Password = applicationconfiguration.SMTPPassword;
                // Port and SSL flag are copied only when the SSL setting reads 'true' in any case.
                // Otherwise those two properties are not set here.
                if (applicationconfiguration.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    mailCredentials.SMTPPort = applicationconfiguration.SMTPPort;
                    mailCredentials.SMTPSSLEnabled = applicationconfiguration.SMTPSSLEnabled;
                }

                //send mail with error message
                User.Data.User user = new User.Data.User();
                // Queries active users with RoleId 1 whose CompanyList equals the given company.
                // Single quotes in the company are doubled so it stays one SQL string literal, and
                // a null company becomes an empty string.
                string whereclause = "U.RoleId = '1' AND U.IsActive = '1' AND CompanyList= '" + (currentcompany ?? string.Empty).Replace("'", "''") + "'";
                DataSet DSSuperUsers = user.GetAllUsers("0", "0", whereclause, "");


                //if status updation fails in CYRANIA then send mail to the configured email group
                if (isstatusupdatefail)
                {
                    // The user query only decides whether mail goes out: any non-null DataSet,
                    // even one with no rows, lets it through. The recipient is not taken from
                    // those users.
                    if (DSSuperUsers != null)
                    {
                        toArray = new List<string>();
                        Email.Business.EmailManager emailmanager = new Email.Business.EmailManager();
                        // getTemplateBody must return at least two strings. Index 0 gets Company,
                        // UnitNo and ActivityID substituted, and index 1 also gets ErrorMsg and
                        // RentalContractNo.
                        bodytypes = emailmanager.getTemplateBody("RentalContract_Error", dealercode, "HTML", userid);
                        // The single recipient is the configured group address, and no CC list is
                        // passed.
                        toArray.Add(ConfigurationManager.AppSettings["eInspectionEmailGroup"]);
                        StringBuilder bodyContent = new StringBuilder(bodytypes[0]);
                        StringBuilder altBodyContent = new StringBuilder(bodytypes[1]);
                        bodyContent = bodyContent.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%ActivityID%>", responselinesid);
                        altBodyContent = altBodyContent.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%ErrorMsg%>", message).Replace("<%ActivityID%>", responselinesid).Replace("<%RentalContractNo%>", rentalcontractno);

                        emailmanager.SendEmail(mailCredentials, toArray, ccArray, bodyContent.ToString(), altBodyContent.ToString(), applicationconfiguration.FromEmailAddress, null, null, false, userid, "", "", "");
                    }
                }
                else//if rental response line is null then send mail to the configured email group
                {
                    if (DSSuperUsers != null)
                    {
                        toArray = new List<string>();
                        Email.Business.EmailManager emailmanager = new Email.Business.EmailManager();
                        // Same flow as the branch above; only the template name differs.
                        bodytypes = emailmanager.getTemplateBody("RentalReturnOffice_Error", dealercode, "HTML", userid);

                        toArray.Add(ConfigurationManager.AppSettings["eInspectionEmailGroup"]);
                        StringBuilder bodyContent = new StringBuilder(bodytypes[0]);
                        StringBuilder altBodyContent = new StringBuilder(bodytypes[1]);
                        bodyContent = bodyContent.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%ActivityID%>", responselinesid);
                        altBodyContent = altBodyContent.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%ErrorMsg%>", message).Replace("<%ActivityID%>", responselinesid).Replace("<%RentalContractNo%>", rentalcontractno);

                        emailmanager.SendEmail(mailCredentials, toArray, ccArray, bodyContent.ToString(), altBodyContent.ToString(), applicationconfiguration.FromEmailAddress, null, null, false, userid, "", "", "");
                    }

                }
                if (logEnable)
                {
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - message:" + message + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "currentcompany:" + currentcompany + Environment.NewLine + "isstatusupdatefail:" + isstatusupdatefail.ToString() + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns false at the first field whose required answer is missing, and true when every
        /// field passes. A question whose MandateAnswerOn list contains its own
        /// AnswerCategoryMasterID needs a non-null first selection. Otherwise, a 'Mandateon'
        /// textbox or textarea needs a non-empty first selection. Separately, a 'Mandateon' meter
        /// list needs every reading positive. The ValidationType comparison is case-sensitive.
        /// </summary>
        private bool CheckMandatoryFields(string responsetext, string userid)
        {
            TemplateInfo templateinfo = null;
            bool ischeckfieldmendatory = true;
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;
            try
            {
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (logEnable)
                {
                    parameters = "Parameters - responsetext:" + responsetext + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
    
                
                    templateinfo = JSONHelper.JsonDeserialize<TemplateInfo>(responsetext);
                    #region "MAndate fields Answer"

                    for (int i = 0; i < templateinfo.SectionInfo.Count; i++)
                    {
                        for (int j = 0; j < templateinfo.SectionInfo[i].FieldInfo.Count; j++)
                        {
                            // MandateAnswerOn must be non-empty and the type must be 'question'
                            // for the question rule. A question that fails this test still reaches
                            // the ValidationType check below.
                            if (templateinfo.SectionInfo[i].FieldInfo[j].MandateAnswerOn != null && templateinfo.SectionInfo[i].FieldInfo[j].MandateAnswerOn.Count > 0 && templateinfo.SectionInfo[i].FieldInfo[j].FieldType.ToLower().Trim() == "question")
                            {
                                for (int k = 0; k < templateinfo.SectionInfo[i].FieldInfo[j].MandateAnswerOn.Count; k++)
                                {
                                    // The question becomes required only when one entry of
                                    // MandateAnswerOn equals the field's AnswerCategoryMasterID.
                                    // In that case SelectedOption null, or a null first entry,
                                    // fails the form.
                                    if (templateinfo.SectionInfo[i].FieldInfo[j].MandateAnswerOn[k] == templateinfo.SectionInfo[i].FieldInfo[j].AnswerCategoryMasterID)
                                    {
                                        if (templateinfo.SectionInfo[i].FieldInfo[j].SelectedOption == null || templateinfo.SectionInfo[i].FieldInfo[j].SelectedOption[0] == null)
                                        {
                                            ischeckfieldmendatory = false;
                                            // The early returns skip the end-of-method trace
                                            // entry.
                                            return ischeckfieldmendatory;
                                        }
                                    }
                                }


                            }


                            else if (templateinfo.SectionInfo[i].FieldInfo[j].ValidationType == "Mandateon")
                            {
                                // Here an empty string also counts as missing, whereas the
                                // question rule above fails only on null.
                                if (templateinfo.SectionInfo[i].FieldInfo[j].FieldType.ToLower().Trim() == "textbox" || templateinfo.SectionInfo[i].FieldInfo[j].FieldType.ToLower().Trim() == "textarea")
                                {
                                    if (templateinfo.SectionInfo[i].FieldInfo[j].SelectedOption == null || string.IsNullOrEmpty(templateinfo.SectionInfo[i].FieldInfo[j].SelectedOption[0]))
                                    {
                                        ischeckfieldmendatory = false;
                                        return ischeckfieldmendatory;
                                    }

                                }
                            }
                            // This check is outside the else-if chain, so it runs for every field.
                            // A null or empty UDSelectedOption passes without any reading being
                            // checked.
                            if (templateinfo.SectionInfo[i].FieldInfo[j].ValidationType == "Mandateon" && templateinfo.SectionInfo[i].FieldInfo[j].FieldType.ToLower().Trim() == "meterlist")
                            {
                                if (templateinfo.SectionInfo[i].FieldInfo[j].UDSelectedOption != null && templateinfo.SectionInfo[i].FieldInfo[j].UDSelectedOption!="")
                                {
                                    //check if CurrentReading >0 i.e. mandatory
                                    List<MeterReadingInfo> MeterReadings = JSONHelper.JsonDeserialize<List<MeterReadingInfo>>(templateinfo.SectionInfo[i].FieldInfo[j].UDSelectedOption);
                                    for (int k = 0; k < MeterReadings.Count; k++)
                                    {
                                        // A meter that was not replaced needs CurrentReading above
                                        // zero, while a replaced one needs LastReading above zero
                                        // instead. Example: IsMeterReplaced false with
                                        // CurrentReading 0 fails. IsMeterReplaced true with
                                        // CurrentReading 0 and LastReading 120 passes.
                                        if ((!MeterReadings[k].IsMeterReplaced && MeterReadings[k].CurrentReading <= 0) || (MeterReadings[k].IsMeterReplaced && MeterReadings[k].LastReading <= 0))
                                        {
                                            ischeckfieldmendatory = false;
                                            return ischeckfieldmendatory;
                                        }
                                    }

                                }
                            }
                        }


                        
                    }
                    #endregion
                    if (logEnable)
                    {
                        LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - responsetext:" + responsetext + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ischeckfieldmendatory;

        }
        
        //GetFileName method added to create filename 'UnitNo_TemplateID_CustomerName_RotationNo(Fulfillment code)_ReportRunDate.PDF' dynamically
        public List<string> GetFileName(string responselinesid,List<string> companylist, string username, string dealercode)
        {
            // Loads the filled template for the response line and returns its ReportName split on
            // commas; for example, 'a.pdf,b.pdf' gives two names. Names come back only when the
            // first row's IsActive reads 'false'. Otherwise, or when no row is returned, the list
            // is empty. companylist[0] is read for the trace text, so the list needs an entry
            // whenever tracing is on or an error is logged.
            List<string> ReportNamelist = new List<string>();
            DataSet dataset = null;
            MELNELIN.Template.Data.Template Template = new MELNELIN.Template.Data.Template();
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;
            try
            {
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                
                if (logEnable)
                {
                    parameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(username, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
    
                
                    dataset = Template.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, username, "");
                    if (dataset != null)
                    {
                        // Tables[0] is indexed without a table count check, so any non-null
                        // DataSet must hold at least one table.
                        if (dataset.Tables[0].Rows.Count > 0)
                        {
                            if (dataset.Tables[0].Rows[0]["IsActive"] != null)
                            {
                                if (dataset.Tables[0].Rows[0]["IsActive"].ToString().ToLower() == "false")
                                {
                                    ReportNamelist = dataset.Tables[0].Rows[0]["ReportName"].ToString().Split(',').ToList();
                                }
                            }

                        }
                    }

                    if (logEnable)
                    {
                        LogUtility.AddLogDetails(username, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                    }
                
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
           
            return ReportNamelist;

        }
        #endregion
        /// <summary>
        /// Returns true only when the report is uploaded and photos and videos are each either
        /// absent or uploaded, read from the first row of the status query. Example: report
        /// uploaded with IsPhotoExist true and IsPhotoUploaded false gives false; with IsPhotoExist
        /// false it gives true, provided videos also pass. No rows gives false.
        /// </summary>
        public bool GetIDMUploadStatusbyTransation(string responselinesid, string userid)
        {
            Boolean ret = false;
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;
            try
            {
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (logEnable)
                {
                    parameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
    
                // The Inspection data object is created on first use and reused by later calls on
                // this manager.
                if (Inspection == null)
                {
                    Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
                DataSet DSBlobstorageStatus = Inspection.GetIDMUploadStatusbyTransation(responselinesid);

                if ((DSBlobstorageStatus != null) && (DSBlobstorageStatus.Tables.Count > 0) && (DSBlobstorageStatus.Tables[0].Rows.Count > 0))
                {
                    // Convert.ToBoolean throws on a DBNull value, so each flag column must hold a
                    // value. Such an error goes to the catch block, which logs and rethrows it.
                    var isreportuploaded = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsReportUploaded"]);
                    var isphotouploaded = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsPhotoUploaded"]);
                    var isvideouploaded = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsVideoUploaded"]);
                    var issocreated = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsSOCreated"]);
                    var formMasterId = Convert.ToInt16(DSBlobstorageStatus.Tables[0].Rows[0]["FormMasterId"]);
                    var isphotoexist = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsPhotoExist"]);
                    var isvideoexist = Convert.ToBoolean(DSBlobstorageStatus.Tables[0].Rows[0]["IsVideoExist"]);
    
                    if (isreportuploaded == true)
                    {
                        if ((isphotoexist == true && isphotouploaded == true) || (isphotoexist == false))
                        {
                            if ((isvideoexist == true && isvideouploaded == true) || (isvideoexist == false))
                            {
                                ret = true;
                            }
                        }
                    }
    
                }
                if (logEnable)
                {
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                
    
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ret;
        }
        
        /// <summary>
        /// Builds a map of file names still to be uploaded, passing dealercode, startday and
        /// priorday straight to the query. 'reports' comes from ReportName in table 0. 'images' and
        /// 'videos' come from PhotoName in table 1, split by FileType. Returns null when neither
        /// table has rows. Nothing is logged here, and errors are rethrown as they are.
        /// </summary>
        public Dictionary<string, List<string>> GetNotUploadedFiles(string dealercode, int startday, int priorday)
        {
            Dictionary<string, List<string>> dic = null;
            List<string> rptFiles = null;
            List<string> images = null;
            List<string> videos = null;
            try
            {
                if (Inspection == null)
                {
                    Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
                DataSet ds = Inspection.GetNotUploadedFiles(dealercode, startday, priorday);

                // The query result must contain two tables, since both are indexed without a count
                // check.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    rptFiles = new List<string>();
                    for (Int32 i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        rptFiles.Add(ds.Tables[0].Rows[i]["ReportName"].ToString());
                    }
                }

                if (ds != null && ds.Tables[1].Rows.Count > 0)
                {
                    // Both lists are created together, so whenever table 1 has a row both the
                    // 'images' and 'videos' keys appear, one possibly empty. Example: a single row
                    // with FileType 'image' gives images [name] and videos []. Rows with any other
                    // FileType, including a different letter case, are dropped.
                    images = new List<string>();
                    videos = new List<string>();
                    for (Int32 i = 0; i <= ds.Tables[1].Rows.Count - 1; i++)
                    {
                        if (ds.Tables[1].Rows[i]["FileType"].ToString() == "image")
                        {
                            images.Add(ds.Tables[1].Rows[i]["PhotoName"].ToString());
                        }
                        if (ds.Tables[1].Rows[i]["FileType"].ToString() == "video")
                        {
                            videos.Add(ds.Tables[1].Rows[i]["PhotoName"].ToString());
                        }
                    }
                }

                // The dictionary exists only if at least one list was built, and each key is added
                // only for a list that was built.
                if ((rptFiles != null) || (images != null) || (videos != null))
                {
                    dic = new Dictionary<string, List<string>>();
                }
                if (rptFiles != null)
                {
                    dic.Add("reports", rptFiles);
                }
                if (images != null)
                {
                    dic.Add("images", images);
                }
                if (videos != null)
                {
                    dic.Add("videos", videos);
                }
               

            }
            catch (Exception)
            {
                throw;
            }

            return dic;
        }

        //added for rental contract office
        public bool UpdateRentalContractOffice(string unitno, string responselinesid, string username, string dealercode, List<string> companylist, string activitytype, string rentalcontractno, string rentalpositionno,string userid)
        {
            // Returns true when no office was picked, when the picked office already matches the
            // rental line, or when the remote update reports 'Success'. Returns false when the
            // service answers with an empty body, and throws otherwise. Any exception in the body
            // is logged, mailed through rentalcontractmail with its error text, and rethrown. That
            // includes failed lookups before the remote call.
            string responService2 = string.Empty;
            string rentalserviceoffice = string.Empty;
            string RentalSetNo = string.Empty;
            string errorMessage = string.Empty;
            bool value = false;
            string srerrormessage = string.Empty;
            string method = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string variables = string.Empty;
            try
            {
                bool logEnable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (logEnable)
                {
                    parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine
                            + "dealercode:" + dealercode + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + "";
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }
                
                //get rental line data (rental office code, set no)
                MELNELIN.Template.Data.Template templateobj = new MELNELIN.Template.Data.Template();
                // RentalOfficeCode and SetNo are read from the first row of the rental line. With
                // no rows both stay empty, so any picked office counts as different and the
                // request is sent with an empty Set.
                DataSet RentallineData = templateobj.GetRentalLineInfo(unitno, activitytype, rentalcontractno, rentalpositionno, companylist,userid);

                //to display the response that you have selected line which is saved in CYRANIA FilledTemplateLine.
                DataSet dsval = templateobj.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid, "");

                if ((dsval != null) && (dsval.Tables.Count > 0) && (dsval.Tables[0].Rows.Count > 0))
                {
                    // The office is the form answer whose data source is 'rentalservicecenters',
                    // taken from the first row's ResponseText.
                    rentalserviceoffice = GetValueByDatasource(dsval.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "rentalservicecenters",userid);
                    if ((rentalserviceoffice != null) && (rentalserviceoffice.Trim() != string.Empty))
                    {
                        // The office code is the text after the last '-', once everything from the
                        // last 'extradata:' onward has been cut off. Example: 'North Yard - RO12
                        // extradata:x' becomes 'North Yard - RO12' and then 'RO12'. Text with no
                        // '-' stays whole, because LastIndexOf gives -1 and the substring starts
                        // at 0.
                        if (rentalserviceoffice.Contains("extradata:"))
                        {
                            rentalserviceoffice = rentalserviceoffice.Substring(0, rentalserviceoffice.LastIndexOf("extradata:")).Trim();
                        }
                        rentalserviceoffice = rentalserviceoffice.Substring(rentalserviceoffice.LastIndexOf("-") + 1).Trim();
                    }
                }

                // With no office picked on the form nothing is sent and the method returns true.
                if ((rentalserviceoffice != null) && (rentalserviceoffice.Trim() != string.Empty))
                {
                    if ((RentallineData != null) && (RentallineData.Tables[0].Rows.Count > 0))
                    {
                        responService2 = RentallineData.Tables[0].Rows[0]["RentalOfficeCode"].ToString();
                        RentalSetNo = RentallineData.Tables[0].Rows[0]["SetNo"].ToString();
                    }

                    // The comparison is exact and case-sensitive, and only a difference triggers
                    // the remote update.
                    if (rentalserviceoffice != responService2)
                    {

                        //call CYRANIA API to update rental office code
                        //Request Format


                        ReturnOfficeUpdateRequest objserreq = new ReturnOfficeUpdateRequest() { CompanyNo = companylist[0] };
                        // The request carries the first company, the contract, position, set and
                        // unit, and the new return office, and it is serialized to XML below.
                        RentalContractDetails Rentalcontract = new RentalContractDetails();
                        Rentalcontract.Position = rentalpositionno;
                        Rentalcontract.RentalContract = rentalcontractno;
                        Rentalcontract.ReturnOffice = rentalserviceoffice;
                        Rentalcontract.Set = RentalSetNo;
                        Rentalcontract.UnitNo = unitno;
                        objserreq.RentalContractDetails = Rentalcontract;

                        string reponse = MELNELIN.eInspection.Utilities.JSONHelper.ToXML(objserreq);
                        string URL = "";
                        // A company-specific 'RentalOfficeUpdation_' setting takes precedence over
                        // the shared 'RentalOfficeUpdation' one. If neither exists, calling
                        // ToString on the null value throws and the error path runs.
                        if (ConfigurationManager.AppSettings["RentalOfficeUpdation_" + companylist[0]] != null)
                        { URL = ConfigurationManager.AppSettings["RentalOfficeUpdation_" + companylist[0]].ToString(); }
                        else
                        {
                            URL = ConfigurationManager.AppSettings["RentalOfficeUpdation"].ToString();
                        }
                        // The company is appended as a query string unless the lowercased URL
                        // already contains it.
                        if (URL != null && URL != "" && !URL.ToLower().Contains("?company=" + companylist[0]))
                        {
                            URL = URL + "?Company=" + companylist[0];
                        }

                        // Posts the XML body. An empty reply returns false without raising an
                        // error or sending mail.
                        RestClient client = new RestClient(URL, HttpVerb.POST, reponse, "", false);
                        string data = client.MakeRequest();

                        //Response Format
                        if (data == "")
                        {
                            value = false;
                        }
                        else
                        {

                            // Any status other than 'Success' becomes an exception. It carries the
                            // service's ErrorMessage, or a translated null-response text when the
                            // reply has no contract details, so the catch block below mails it.
                            ReturnOfficeUpdateResponse o_rentaloffice = (ReturnOfficeUpdateResponse)JSONHelper.XMLToObject(data, new ReturnOfficeUpdateResponse());

                            if ((o_rentaloffice != null) && (o_rentaloffice.RentalContractDetails != null) && o_rentaloffice.RentalContractDetails.Status == "Success")
                            {
                                // status sucessfully updated in CYRANIA
                                value = true;
                            }
                            else
                            {
                                if (o_rentaloffice == null || o_rentaloffice.RentalContractDetails == null)
                                {
                                    errorMessage = templateobj.GetTranslation("", "lbl_CYRANIA_response_is_null");
                                }
                                else if (o_rentaloffice.RentalContractDetails.ErrorMessage != "")
                                {
                                    errorMessage = o_rentaloffice.RentalContractDetails.ErrorMessage;
                                }
                                throw new Exception(errorMessage);
                            }
                        }
                    }
                    else
                    {
                        value = true;

                    }
                }
                else
                {
                    value = true;
                }
                if (logEnable)
                {
                    LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
    
            }
            catch (Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine
                            + "dealercode:" + dealercode + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + "";
                }
                LogUtility.AddLogDetails(userid, method, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // An errorMessage set before the throw is kept; for other exceptions the
                // exception's own message is mailed. The mail always uses the return-office
                // template, since isstatusupdatefail is passed as false.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = ex.Message;
                }

                //if CYRANIA rental contaract office updation failed then one mail send to admin
                rentalcontractmail(errorMessage, responselinesid, unitno, dealercode, companylist[0], false, rentalcontractno,userid);
                // The original exception is rethrown after the mail so the caller still sees the
                // failure. If mailing itself throws, that exception propagates instead.
                throw;
            }

            // Also true when no update was needed, so callers can't tell a skipped update from a
            // successful one.
            return value;

        }

        #region Private Methods
        #endregion
        
    }
}
