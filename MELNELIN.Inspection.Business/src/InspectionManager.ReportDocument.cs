/*
 * Builds an inspection report PDF from an HTML template and returns the file names or upload
 * results. CreateInspectionReport loads the template and removes the rental-only or non-rental
 * parts. It then fills inputs, textareas, labels and divs by matching element ids to the
 * template's fields, and appends a signature table, the header logo, pictures with captions and
 * annotations, and video links. The filled HTML goes to Pechkin for an A4 PDF, which is named from
 * the activity, serial and unit numbers. A final report is uploaded through the document handler;
 * a draft is written to a numbered file on disk. EncodeReportText HTML-encodes each user value
 * placed in the markup, and the lazily created members applicationconfiguration, dochandler and
 * PicManager are shared with the class's other methods.
 */
#region Namespace Inclusion

using MELNELIN.Application.Business;
using MELNELIN.Authorization.Business;
using MELNELIN.Document.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Email.Business;
using System.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Web.Hosting;
using MELNELIN.Picture.Business;
#endregion
namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    /// <summary>
    /// This class having methods related to managing the inspection module.
    /// </summary>
    public partial class InspectionManager
    {
        /// <summary>  
        /// Create the inspection template.
        /// </summary>  
        /// <param name="accesstoken">accesstoken of logged in user.</param>
        /// <param name="responselineid">responselineid associated with inspection.</param>
        /// <param name="templateinfo">templateinfo to hold the user data.</param>     
        /// <param name="filledtemplatedata">filledtemplatedata selected by user.</param>     
        /// <param name="htmltemplatename">htmltemplatename to provide template layout.</param>        
        /// <param name="FormMasterID">FormMasterID to identify form.</param>       
        /// <param name="dealercode">dealercode to identify dealer.</param>     
        /// <param name="user">user to identify inspection events by whom.</param>    
        /// <param name="unitnumber">unitnumber to identify unit.</param>
        /// <param name="serialnumber">serialnumber to identify unit.</param> 
        /// <param name="ispreview">ispreview to identify draft save.</param>     
        /// <param name="isupdate">isupdate to identify which record should show.</param>  
        /// <param name="companylist">companylist to manage logo.</param>    
        /// <returns>Dictionary.</returns>


        private Dictionary<string, string> CreateInspectionReport(string accesstoken, string responselineid, TemplateInfo templateinfo,
            DataSet filledtemplatedata, string htmltemplatename, List<PictureInfo> PictureInfo, List<PictureInfo> VideoInfo, List<SignatureInfo> SignatureInfo,
            string FormMasterID, List<string> companylist, ApplicationConfig ApplicationConfig, InspectionInfo inspectioninfo, string dealercode, UserInfo user,
            string unitnumber, string serialnumber, bool ispreview, bool isupdate, string servicecentercode = "",
            string serviceordernumber = "", string equipmentofficedesc = "", string reportindexno = "", RentalInfo rentalinfo = null)
        {
            // Log key built from className and this method's name; the start, end and exception
            // log entries all use it.
            string classAndMethodName = className + MethodBase.GetCurrentMethod().Name;
            // Holds the parameter summary for the log. It is filled at the start only when
            // detailed logging is on, and is built in the catch block if still empty, so exception
            // entries always carry the parameters.
            string logGuid = string.Empty;
            #region << Deifine variables>>
            // Result map. Final reports get whatever the upload call returns, drafts get their
            // file name with an empty value, and a call without a template name gets only the
            // "_notmaintained_" marker.
            Dictionary<string, string> dictPath = new Dictionary<string, string>();
            // Report file name; a final report and a draft build it differently further down.
            string FileName = string.Empty;
            // Used by two steps in order: first it holds the base64 header logo written into the
            // headerlogo image, then the isupdate picture loop reuses it for each picture's file
            // path. The header image must therefore be set before the picture section runs.
            string logo = string.Empty;
            // Question ids of photo-enabled fields found while filling the template; when a report
            // index number is given, only pictures linked to these ids, or general ones, are kept.
            List<string> lstPhotoQuestionIds = new List<string>();

            #region <<Localization Variables>>
            // Becomes true only when rentalinfo carries a real contract number. It decides which
            // class-marked template nodes are removed and whether unit tables are built for
            // attachment lists.
            bool isRental = false;
            // Characters replaced by '_' in the serial and unit numbers before they go into the
            // file name; for example "AB-12/3 x" becomes "AB_12_3_x".
            var invalidFileNameChars = new[] { '/', ':', '*', '?', '"', '<', '>', '|', '\\', '%', '+', ' ', '#', '&', '{', '}', '^', '-', '[', ']', '~', '@', '`', '.', '|', '!', '=', ';', '(', ')', '\'', '$', ',' };
            // Translation source for the labels loaded at the start of the try block.
            MELNELIN.Template.Data.Template template = new Template.Data.Template();
            // Default label texts; the translation step at the start of the try block replaces
            // each one before any of them is used.
            string lbl_yes = "yes";
            string lbl_no = "no";
            string lbl_Report = "Report";
            string lbl_Draft_Report = "Draft Report";
            string lbl_Signed_By = "Signed By";
            string lbl_Name = "Name";
            string lbl_date_time = "Date & Time";
            string lbl_Pictures = "Pictures";
            string lbl_Videos = "Videos";
            string lbl_Signature = "Signature";
            string lbl_Caption = "Caption";
            string lbl_ID = "ID";
            string lbl_Unit_No = "Unit No";
            string lbl_Annotation_Text = "Annotation Text";
            string lbl_Serial_No = "Serial No";
            string lbl_Description = "Description";
            string lbl_RFID_Tag_Number = "RFID Tag Number";
            string lbl_Is_Missing = "Is Missing";
            string lbl_Comment = "Comment";
            string lbl_Sequence = "Sequence";
            string lbl_Meter = "Meter";
            string lbl_Meter_Type = "Meter Type";
            string lbl_Current_Reading = "Current Reading";
            string lbl_Replaced = "Meter Replaced";
            string lbl_Last_Reading = "Last Meter Reading";
            string lbl_Total_Reading = "Total Meter Reading";
            #endregion
            #endregion
            try
            {
                // Detailed start and end logging needs both the global EnableLog switch and the
                // per-user trace check for this user id.
                bool canLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user.UserId.ToString());
                if (canLog)
                {
                    // The access token is never written to the log, only "***" when one is
                    // present. Reading companylist[0] needs the list to have at least one entry.
                    logGuid = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? "" : "***") +
                                                        Environment.NewLine + "responselineid:" + responselineid +
                                                        Environment.NewLine + "htmltemplatename:" + htmltemplatename +
                                                        Environment.NewLine + "FormMasterID:" + FormMasterID +
                                                        Environment.NewLine + "dealercode:" + dealercode +
                                                        Environment.NewLine + "userid:" + user.UserId.ToString() +
                                                        Environment.NewLine + "unitnumber:" + unitnumber +
                                                        Environment.NewLine + "serialnumber:" + serialnumber +
                                                        Environment.NewLine + "ispreview:" + ispreview.ToString() +
                                                        Environment.NewLine + "isupdate:" + isupdate.ToString() +
                                                        Environment.NewLine + "companylist:" + companylist[0].ToString() +
                                                        Environment.NewLine;
                    // The matching end entry is written only when the method finishes without an
                    // exception; a failure logs an exception entry instead.
                    LogUtility.AddLogDetails(user.UserId.ToString(), classAndMethodName, LoggingConstants.MSG_METHOD_START, logGuid);
                }

                #region <<Set localization values>>

                // Each label is looked up by its key with an empty first argument; the results
                // feed table headings, captions and the PDF header and footer built below.
                lbl_yes = template.GetTranslation("", "lbl_yes");
                lbl_no = template.GetTranslation("", "lbl_no");
                lbl_Report = template.GetTranslation("", "lbl_Report");
                lbl_Draft_Report = template.GetTranslation("", "lbl_Draft_Report");
                lbl_Signed_By = template.GetTranslation("", "lbl_Signed_By");
                lbl_Name = template.GetTranslation("", "lbl_Name");
                lbl_date_time = template.GetTranslation("", "lbl_date_time");
                lbl_Pictures = template.GetTranslation("", "lbl_Pictures");
                lbl_Signature = template.GetTranslation("", "lbl_Signature");
                lbl_Caption = template.GetTranslation("", "lbl_Caption");
                lbl_ID = template.GetTranslation("", "lbl_ID");
                lbl_Unit_No = template.GetTranslation("", "lbl_Unit_No");
                lbl_Annotation_Text = template.GetTranslation("", "lbl_Annotation_Text");
                lbl_Serial_No = template.GetTranslation("", "lbl_Serial_No");
                lbl_Description = template.GetTranslation("", "lbl_Description");
                lbl_RFID_Tag_Number = template.GetTranslation("", "lbl_RFID_Tag_Number");
                lbl_Is_Missing = template.GetTranslation("", "lbl_Is_Missing");
                lbl_Comment = template.GetTranslation("", "lbl_Comment");
                lbl_Videos = template.GetTranslation("", "lbl_Videos");
                lbl_Sequence = template.GetTranslation("", "lbl_Sequence");
                lbl_Meter = template.GetTranslation("", "lbl_Meter");
                lbl_Meter_Type = template.GetTranslation("", "lbl_Meter_Type");
                lbl_Current_Reading = template.GetTranslation("", "lbl_Current_Reading");
                // The replaced-meter heading is read from the key lbl_Meter_Replaced, which
                // differs from the variable's name.
                lbl_Replaced = template.GetTranslation("", "lbl_Meter_Replaced");
                lbl_Last_Reading = template.GetTranslation("", "lbl_Last_Reading");
                lbl_Total_Reading = template.GetTranslation("", "lbl_Total_Reading");

                #endregion

                // Rental status comes only from the contract number; a null rentalinfo means a
                // non-rental report.
                if (null != rentalinfo)
                {
                    // A contract number counts only if it is non-null, non-empty, not "0" after
                    // trimming and not the text "undefined"; " 0 " gives a non-rental report while
                    // "RC100" gives a rental one.
                    if (null != rentalinfo.RentalContractNo && "" != rentalinfo.RentalContractNo && "0" != rentalinfo.RentalContractNo.Trim() && "undefined" != rentalinfo.RentalContractNo)
                    {
                        isRental = true;
                    }
                }

                // Without a template name nothing is rendered or uploaded; the else branch returns
                // only the "_notmaintained_" marker.
                if (null != htmltemplatename && "" != htmltemplatename)
                {
                    //Document loading
                    HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                    // HostingEnvironment.MapPath returns null when the code is not running under
                    // an ASP.NET host, so the path falls back to the HTMLTemplates folder under
                    // the application's root directory.
                    document.Load(HostingEnvironment.MapPath("~/HTMLTemplates/" + htmltemplatename) ?? Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, "HTMLTemplates", htmltemplatename));
                    // Empty elements such as input and img are written in self-closed form when
                    // the document is saved for the converter.
                    document.OptionWriteEmptyNodes = true;
                    string activityname = string.Empty;

                    //Activity Name
                    if (null == applicationconfiguration)
                    {
                        // The configuration helper is a class member created on first use and
                        // reused afterwards.
                        applicationconfiguration = new Application.Business.ApplicationConfiguration();
                    }
                    // The activity name fills the reporttype div and starts the report file name.
                    activityname = applicationconfiguration.GetActivityName(FormMasterID);
                    applicationconfiguration.GetFormName(FormMasterID, user.UserId.ToString());

                    //Header Image
                    ApplicationLogo Logos = new ApplicationLogo();
                    #region << Assign logo >>
                    // Report type passed to every logo lookup below.
                    string reportingtype = "Report";

                    // Companies are looked up in list order and Logos is overwritten on every
                    // pass, so the last company decides the logo. Within one pass the service
                    // center's own logo is tried first, then the company-wide entry with service
                    // center "0".
                    foreach (var item in companylist)
                    {
                        string servicecenter = string.Empty;
                        // An explicit, non-blank service center code wins; a null or blank one
                        // falls back to the user's own service center.
                        if (null != servicecentercode && servicecentercode.ToString().Trim() != "")
                        {
                            servicecenter = servicecentercode;
                        }
                        else
                        {
                            servicecenter = user.ServiceCenterCode;
                        }

                        Logos = applicationconfiguration.GetApplicationLogo(dealercode, item, servicecenter, reportingtype, user.UserId.ToString());
                        if (null == Logos.InspectionHeaderLogo)
                        {
                            Logos = applicationconfiguration.GetApplicationLogo(dealercode, item, "0", reportingtype, user.UserId.ToString());
                        }
                    }

                    // Final fallback when no company matched: the dealer-wide logo with company
                    // and service center both "0".
                    if (null == Logos.InspectionHeaderLogo)
                    {
                        Logos = applicationconfiguration.GetApplicationLogo(dealercode, "0", "0", reportingtype, user.UserId.ToString());
                    }
                    // Only the INSPECTIONIN entry is used. Its text is placed after a
                    // data:image/jpg;base64 prefix, so it must hold base64 image data.
                    if (null != Logos.InspectionHeaderLogo && Logos.InspectionHeaderLogo.ContainsKey("INSPECTIONIN"))
                    {
                        Logos.InspectionHeaderLogo.TryGetValue("INSPECTIONIN", out logo);
                    }
                    #endregion

                    // Rental and non-rental reports show different parts of the same template,
                    // selected by class names. The nodes are removed before the node lists below
                    // are taken, so removed elements are never filled.
                    if (isRental)
                    {
                        // XPath contains() matches any class attribute that holds this text,
                        // including a longer class name that contains it.
                        var configurationunitnodes = document.DocumentNode.SelectNodes("//*[contains(@class,'configurationunits')]");
                        // Linked configuration units are hidden only when IsShowLinkedId is set to
                        // something other than "true"; a null setting keeps them. The same setting
                        // decides below whether rental reports get unit tables for attachmentlist
                        // fields.
                        if (null != ApplicationConfig.IsShowLinkedId && ApplicationConfig.IsShowLinkedId.ToLower().ToString() != "true")
                        {
                            if (null != configurationunitnodes)
                            {
                                foreach (var item in configurationunitnodes)
                                {
                                    item.Remove();
                                }
                            }
                        }
                        // Rental reports drop elements marked skipiforrental.
                        var hideifrentalnodes = document.DocumentNode.SelectNodes("//*[contains(@class,'skipiforrental')]");
                        if (null != hideifrentalnodes)
                        {
                            foreach (var item in hideifrentalnodes)
                            {
                                item.Remove();
                            }
                        }
                    }
                    else
                    {
                        // Non-rental reports drop elements marked showifrental.
                        var showifrentalnodes = document.DocumentNode.SelectNodes("//*[contains(@class,'showifrental')]");
                        if (null != showifrentalnodes)
                        {
                            foreach (var item in showifrentalnodes)
                            {
                                item.Remove();
                            }
                        }
                    }


                    // Node lists are taken once, after the rental removals. SelectNodes returns
                    // null when nothing matches, which is why every use below is null-checked.
                    var Hinput = document.DocumentNode.SelectNodes("//input");
                    var Htextarea = document.DocumentNode.SelectNodes("//textarea");
                    var Himg = document.DocumentNode.SelectNodes("//img");
                    var Hlabel = document.DocumentNode.SelectNodes("//label");
                    var Hdivs = document.DocumentNode.SelectNodes("//div");

                    // Without templateinfo the template stays unfilled and gets no signature table
                    // or header logo, but pictures, videos, conversion and saving still run.
                    if (null != templateinfo)
                    {
                        // For every field of every section each input, textarea, label and div is
                        // scanned, so the work grows with the number of fields times the number of
                        // nodes.
                        foreach (var item in templateinfo.SectionInfo)
                        {
                            if (null != item.FieldInfo)
                            {
                                foreach (var HeaderField in item.FieldInfo)
                                {
                                    if (null != Hinput)
                                    {
                                        foreach (var IMGnode in Hinput)
                                        {
                                            // Only the input whose id equals the field id is
                                            // filled here; the additional answers further down are
                                            // compared with every input, whether or not this id
                                            // matched.
                                            if (IMGnode.Id == HeaderField.FieldId)
                                            {
                                                // Photo-enabled fields record the question id their
                                                // pictures are linked to, used later to filter
                                                // pictures.
                                                if (HeaderField.AllowPhoto)
                                                {
                                                    //Condition added for RFID mapping
                                                    if (HeaderField.FieldId.ToString().Contains("_"))
                                                    {
                                                        // An id with '_' is cut to the part between the
                                                        // first and last underscore: "f_123_x" gives IndexOf
                                                        // 1 and LastIndexOf 5, so Substring(2, 3) yields
                                                        // "123".
                                                        string photoQuestionId = HeaderField.FieldId.ToString();
                                                        string photoQuestionId1 = photoQuestionId;
                                                        try
                                                        {
                                                            // With a single underscore the length is negative:
                                                            // "f_1" gives 1 - 2 = -1. Substring then throws, the
                                                            // exception is swallowed and the full id is
                                                            // recorded.
                                                            photoQuestionId1 = photoQuestionId.Substring(photoQuestionId.IndexOf('_') + 1, photoQuestionId.LastIndexOf('_') - (photoQuestionId.IndexOf('_') + 1));
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        lstPhotoQuestionIds.Add(photoQuestionId1);
                                                    }
                                                    else
                                                    {
                                                        lstPhotoQuestionIds.Add(HeaderField.FieldId);
                                                    }
                                                }
                                                // Text inputs take the first selected option as
                                                // their value. The assignments run in order, so a
                                                // non-null comment on a comment-enabled field
                                                // replaces the option text.
                                                if (IMGnode.GetAttributeValue("type", "") == "text")
                                                {
                                                    if (null != HeaderField.FieldType)
                                                    {
                                                        // FieldType "textbox" and "label" fill the value the
                                                        // same way; SelectedOption[0] needs at least one
                                                        // entry in the list.
                                                        if (HeaderField.FieldType.ToLower().Trim() == "textbox" && null != HeaderField.SelectedOption)
                                                        {
                                                            IMGnode.SetAttributeValue("value", (HeaderField.SelectedOption[0]));
                                                            IMGnode.SetAttributeValue("style", "background-color:grey;");
                                                        }

                                                        if (HeaderField.FieldType.ToLower().Trim() == "label" && null != HeaderField.SelectedOption)
                                                        {
                                                            IMGnode.SetAttributeValue("value", (HeaderField.SelectedOption[0]));
                                                            IMGnode.SetAttributeValue("style", "background-color:grey;");
                                                        }
                                                    }
                                                    // AnswerType is checked apart from FieldType, so a
                                                    // field matching both writes the same value twice
                                                    // with no change in the result.
                                                    if (null != HeaderField.AnswerType && HeaderField.AnswerType.ToLower().Trim() == "textbox" && null != HeaderField.SelectedOption)
                                                    {
                                                        IMGnode.SetAttributeValue("value", (HeaderField.SelectedOption[0]));
                                                        IMGnode.SetAttributeValue("style", "background-color:grey;");
                                                    }
                                                    if (HeaderField.AllowComment && null != HeaderField.Comment)
                                                    {
                                                        IMGnode.SetAttributeValue("value", (HeaderField.Comment));
                                                        IMGnode.SetAttributeValue("style", "background-color:grey;");
                                                    }
                                                }
                                                else if (IMGnode.GetAttributeValue("type", "") == "checkbox")
                                                {
                                                    // A checkbox is ticked when any selected option key
                                                    // maps in AnswerText to "yes" or to the translated
                                                    // yes, ignoring case; any other answer leaves it
                                                    // unchecked.
                                                    if (null != HeaderField.AnswerType && HeaderField.AnswerType.ToLower().Trim() == "radiobutton" && null != HeaderField.SelectedOption)
                                                    {
                                                        foreach (var selectedvalue in HeaderField.SelectedOption)
                                                        {
                                                            foreach (var opt in HeaderField.AnswerText)
                                                            {
                                                                if (selectedvalue == opt.Key)
                                                                {
                                                                    if (opt.Value.ToLower() == "yes" || opt.Value.ToLower() == lbl_yes.ToLower())
                                                                    {
                                                                        IMGnode.SetAttributeValue("checked", "checked");
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (IMGnode.GetAttributeValue("type", "") == "radio")
                                                {
                                                    // A radio input is checked when its value attribute
                                                    // equals a selected option. AnswerType radiobutton
                                                    // and FieldType dropdown or radiobutton all use this
                                                    // test, so one input may be checked more than once
                                                    // with the same result.
                                                    if (null != HeaderField.AnswerType && HeaderField.AnswerType.ToLower().Trim() == "radiobutton" && null != HeaderField.SelectedOption)
                                                    {
                                                        foreach (var selectedvalue in HeaderField.SelectedOption)
                                                        {
                                                            if (IMGnode.GetAttributeValue("value", "") == selectedvalue)
                                                            {
                                                                IMGnode.SetAttributeValue("checked", "checked");
                                                                IMGnode.SetAttributeValue("style", "align:center;");
                                                            }
                                                        }
                                                    }
                                                    if (null != HeaderField.FieldType)
                                                    {
                                                        if (HeaderField.FieldType.ToLower().Trim() == "dropdown" && null != HeaderField.SelectedOption)
                                                        {
                                                            foreach (var selectedvalue in HeaderField.SelectedOption)
                                                            {
                                                                if (IMGnode.GetAttributeValue("value", "") == selectedvalue)
                                                                {
                                                                    IMGnode.SetAttributeValue("checked", "checked");
                                                                    IMGnode.SetAttributeValue("style", "align:center;");
                                                                }
                                                            }
                                                        }

                                                        if (HeaderField.FieldType.ToLower().Trim() == "radiobutton" && null != HeaderField.SelectedOption)
                                                        {
                                                            foreach (string selectedvalue in HeaderField.SelectedOption)
                                                            {
                                                                if (IMGnode.GetAttributeValue("value", "") == selectedvalue)
                                                                {
                                                                    IMGnode.SetAttributeValue("checked", "checked");
                                                                    IMGnode.SetAttributeValue("style", "align:center;");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Additional answers are compared with every input in
                                            // the list, not only the one that matched the field
                                            // id. Matching checkboxes use the same yes rule as the
                                            // main answers.
                                            if (null != HeaderField.AdditionalAnswers)
                                            {
                                                foreach (var additionalfields in HeaderField.AdditionalAnswers)
                                                {
                                                    if (IMGnode.Id == additionalfields.FieldId)
                                                    {
                                                        if (IMGnode.GetAttributeValue("type", "") == "checkbox")
                                                        {
                                                            if (null != additionalfields.AnswerType && additionalfields.AnswerType.ToLower().Trim() == "radiobutton" && null != additionalfields.SelectedOption)
                                                            {
                                                                foreach (var selectedvalue in additionalfields.SelectedOption)
                                                                {
                                                                    foreach (var opt in additionalfields.AnswerText)
                                                                    {
                                                                        if (selectedvalue == opt.Key)
                                                                        {
                                                                            if (opt.Value.ToLower() == "yes" || opt.Value.ToLower() == lbl_yes.ToLower())
                                                                            {
                                                                                IMGnode.SetAttributeValue("checked", "checked");
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Photo-enabled additional answers add their id as
                                                        // it stands, without the underscore trimming used
                                                        // for main fields.
                                                        if (additionalfields.AllowPhoto.ToString().ToLower() == "true")
                                                        {
                                                            lstPhotoQuestionIds.Add(additionalfields.FieldId);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Textareas receive the first selected option as encoded inner
                                    // text, only for fields whose type is textarea.
                                    if (null != Htextarea)
                                    {
                                        foreach (var INode in Htextarea)
                                        {
                                            if (null != HeaderField.FieldType && HeaderField.FieldType.ToLower() == "textarea" && INode.Id == HeaderField.FieldId && null != HeaderField.SelectedOption)
                                            {
                                                INode.SetAttributeValue("style", "background-color:grey;");
                                                INode.InnerHtml = EncodeReportText(HeaderField.SelectedOption[0]);
                                            }
                                        }
                                    }

                                    //Label Start
                                    if (null != Hlabel)
                                    {
                                        foreach (var Lnode in Hlabel)
                                        {
                                            // The service order and equipment office labels do not
                                            // depend on the field, so they are set again on every
                                            // field pass with the same value. The service order
                                            // number appears only when GenerateServiceOrder is
                                            // "true".
                                            if (Lnode.Id == "serviceorderno" && null != ApplicationConfig.GenerateServiceOrder && ApplicationConfig.GenerateServiceOrder.Trim().ToLower() == "true")
                                            {
                                                Lnode.InnerHtml = EncodeReportText(serviceordernumber);
                                            }
                                            if (Lnode.Id == "equipmentofficedesc")
                                            {
                                                Lnode.InnerHtml = EncodeReportText(equipmentofficedesc);
                                            }
                                            if (null != HeaderField.FieldType)
                                            {
                                                if (null != HeaderField.FieldType)
                                                {
                                                    // Textbox labels show the first selected option; the
                                                    // word-wrap style keeps long entries inside the page
                                                    // width.
                                                    if (HeaderField.FieldType.ToLower().Trim() == "textbox" && Lnode.Id == HeaderField.FieldId && null != HeaderField.SelectedOption)
                                                    {
                                                        Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                        Lnode.InnerHtml = EncodeReportText(HeaderField.SelectedOption[0]);

                                                        //less than validation
                                                        if (HeaderField.ValidationType != null && HeaderField.ValidationType.ToLower().Trim() != "" && HeaderField.ValidationType.ToString().ToLower().Trim() == "lessthan")
                                                        {
                                                            decimal minus = 0;
                                                            decimal value1 = 0;
                                                            string serializedTempalte = JSONHelper.JsonSerializer<TemplateInfo>(templateinfo);
                                                            // A mapped value that does not parse leaves value1
                                                            // at 0, so any parsable entry of 0 or more passes
                                                            // the check.
                                                            decimal.TryParse(GetValueByDatasource(serializedTempalte, HeaderField.MapId.ToString().ToLower().Trim(), user.UserId.ToString()), out value1);
                                                            string expectedhours = GetValueByDatasource(serializedTempalte, HeaderField.FieldId.ToString().ToLower().Trim(), user.UserId.ToString());
                                                            // The label turns red when the entered text contains
                                                            // %, $, a comma, the letter e or a parenthesis, is
                                                            // not a decimal, or is smaller than the mapped
                                                            // value.
                                                            if (expectedhours.Contains("%") || expectedhours.Contains("$") || expectedhours.Contains(",") || expectedhours.Contains("e") || expectedhours.Contains("(") || expectedhours.Contains(")") || !decimal.TryParse(expectedhours, out minus) || minus < value1)
                                                            {
                                                                Lnode.SetAttributeValue("style", "word-wrap: break-word; color:red;");
                                                            }
                                                        }
                                                    }

                                                    if (HeaderField.FieldType.ToLower().Trim() == "label" && Lnode.Id == HeaderField.FieldId && null != HeaderField.SelectedOption)
                                                    {
                                                        Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                        Lnode.InnerHtml = EncodeReportText(HeaderField.SelectedOption[0]);
                                                    }
                                                    if (HeaderField.FieldType.ToLower() == "textarea" && Lnode.Id == HeaderField.FieldId && null != HeaderField.SelectedOption)
                                                    {
                                                        Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                        Lnode.InnerHtml = EncodeReportText(HeaderField.SelectedOption[0]);
                                                    }
                                                }
                                                // AnswerType textbox fills the same label in the
                                                // same way as FieldType textbox.
                                                if (HeaderField.AnswerType != null && HeaderField.AnswerType.ToLower().Trim() == "textbox" && Lnode.Id == HeaderField.FieldId && null != HeaderField.SelectedOption)
                                                {
                                                    Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                    Lnode.InnerHtml = EncodeReportText(HeaderField.SelectedOption[0]);

                                                }

                                                // The comment goes to a label whose class is exactly
                                                // "comment" for this field; if that label also
                                                // matched an answer above, this later assignment
                                                // wins.
                                                if (HeaderField.AllowComment && Lnode.Id == HeaderField.FieldId && Lnode.GetAttributeValue("class", "") == "comment" && null != HeaderField.Comment)
                                                {
                                                    Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                    Lnode.InnerHtml = EncodeReportText(HeaderField.Comment);
                                                }

                                                if (null != HeaderField.AdditionalAnswers)
                                                {
                                                    foreach (var additionalfields in HeaderField.AdditionalAnswers)
                                                    {
                                                        // Additional textbox answers fill only labels with
                                                        // an empty or missing class. AnswerType is
                                                        // lowercased here without a null check, so it must
                                                        // be set on every additional answer.
                                                        if (Lnode.Id == additionalfields.FieldId && Lnode.GetAttributeValue("class", "") == "" && additionalfields.AnswerType.ToLower().Trim() == "textbox" && null != additionalfields.SelectedOption)
                                                        {
                                                            Lnode.SetAttributeValue("style", "word-wrap: break-word;");
                                                            Lnode.InnerHtml = EncodeReportText(additionalfields.SelectedOption[0]);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //Label End

                                    if (null != Hdivs)
                                    {
                                        foreach (var Dnode in Hdivs)
                                        {
                                            // Div handling runs only for fields with a type; the
                                            // reporttype and reportno divs are filled on any pass
                                            // whose field has one.
                                            if (null != HeaderField.FieldType)
                                            {

                                                // allow units of rental contracts
                                                if ((HeaderField.FieldType.ToLower() == "attachmentlist" && !isRental) || (HeaderField.FieldType.ToLower() == "attachmentlist" && isRental && null != ApplicationConfig.IsShowLinkedId && ApplicationConfig.IsShowLinkedId.ToLower().ToString() == "true"))
                                                {
                                                    // Nothing is added when the field has no selected
                                                    // units.
                                                    if (Dnode.Id == HeaderField.FieldId && null != HeaderField.UDSelectedOptionValue && HeaderField.UDSelectedOptionValue.Count > 0)
                                                    {
                                                        // The table is appended to the first div with the
                                                        // field's id, looked up again by XPath instead of
                                                        // taken from Dnode.
                                                        HtmlAgilityPack.HtmlNode units = document.DocumentNode.SelectSingleNode("//div[@id='" + HeaderField.FieldId + "']");
                                                        HtmlAgilityPack.HtmlNode newDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                                        HtmlAgilityPack.HtmlNode unitTable = document.CreateElement("table");
                                                        unitTable.Attributes.Add("style", "width:100%;border: 0px solid #CCC;");
                                                        HtmlAgilityPack.HtmlNode uTR = document.CreateElement("tr");
                                                        // Header row: unit number, serial number,
                                                        // description, optional RFID tag, missing flag and
                                                        // comment.
                                                        uTR.Attributes.Add("style", "text-align: left;font-family: Segoe UI; font-weight: 400;");
                                                        unitTable.ChildNodes.Append(uTR);
                                                        HtmlAgilityPack.HtmlNode uTD = document.CreateElement("td");
                                                        uTD.InnerHtml = lbl_Unit_No;
                                                        uTR.ChildNodes.Append(uTD);
                                                        HtmlAgilityPack.HtmlNode uTD1 = document.CreateElement("td");
                                                        uTD1.InnerHtml = lbl_Serial_No;
                                                        uTR.ChildNodes.Append(uTD1);
                                                        HtmlAgilityPack.HtmlNode uTD2 = document.CreateElement("td");
                                                        uTD2.InnerHtml = lbl_Description;
                                                        uTR.ChildNodes.Append(uTD2);
                                                        // The RFID column is added to the header and to each
                                                        // row under the same IsRFIDAvailable test, so the
                                                        // column counts stay aligned.
                                                        if (null != ApplicationConfig.IsRFIDAvailable && ApplicationConfig.IsRFIDAvailable.ToLower() == "true")
                                                        {
                                                            HtmlAgilityPack.HtmlNode uTD3 = document.CreateElement("td");
                                                            uTD3.InnerHtml = lbl_RFID_Tag_Number;
                                                            uTR.ChildNodes.Append(uTD3);
                                                        }
                                                        HtmlAgilityPack.HtmlNode uTD4 = document.CreateElement("td");
                                                        uTD4.InnerHtml = lbl_Is_Missing;
                                                        uTR.ChildNodes.Append(uTD4);
                                                        HtmlAgilityPack.HtmlNode uTD5 = document.CreateElement("td");
                                                        uTD5.InnerHtml = lbl_Comment;
                                                        uTR.ChildNodes.Append(uTD5);
                                                        // One row per linked unit, with its texts encoded
                                                        // and the comment shown in bold red.
                                                        foreach (ConfigurationInfo unit in HeaderField.UDSelectedOptionValue)
                                                        {
                                                            HtmlAgilityPack.HtmlNode uTR1 = document.CreateElement("tr");
                                                            unitTable.ChildNodes.Append(uTR1);
                                                            HtmlAgilityPack.HtmlNode uTD1_1 = document.CreateElement("td");
                                                            uTD1_1.InnerHtml = EncodeReportText(unit.UnitNo);
                                                            uTR1.ChildNodes.Append(uTD1_1);
                                                            HtmlAgilityPack.HtmlNode uTD2_1 = document.CreateElement("td");
                                                            uTD2_1.InnerHtml = EncodeReportText(unit.SerialNo);
                                                            uTR1.ChildNodes.Append(uTD2_1);
                                                            HtmlAgilityPack.HtmlNode uTD3_1 = document.CreateElement("td");
                                                            uTD3_1.InnerHtml = EncodeReportText(unit.Description);
                                                            uTR1.ChildNodes.Append(uTD3_1);
                                                            if (null != ApplicationConfig.IsRFIDAvailable && ApplicationConfig.IsRFIDAvailable.ToLower() == "true")
                                                            {
                                                                HtmlAgilityPack.HtmlNode uTD6 = document.CreateElement("td");
                                                                uTD6.InnerHtml = EncodeReportText(unit.RFIDTagNumber);
                                                                uTR1.ChildNodes.Append(uTD6);
                                                            }
                                                            HtmlAgilityPack.HtmlNode uTD4_1 = document.CreateElement("td");
                                                            HtmlAgilityPack.HtmlNode inputCheckbox = document.CreateElement("input");

                                                            inputCheckbox.Attributes.Add("type", "checkbox");
                                                            // The checked attribute is added only for missing
                                                            // units, with the value "True"; its presence alone
                                                            // marks the box as ticked.
                                                            if (unit.IsMissing)
                                                            {
                                                                inputCheckbox.Attributes.Add("checked", unit.IsMissing.ToString());
                                                            }
                                                            uTD4_1.ChildNodes.Append(inputCheckbox);
                                                            uTR1.ChildNodes.Append(uTD4_1);
                                                            HtmlAgilityPack.HtmlNode uTD5_1 = document.CreateElement("td");
                                                            uTD5_1.InnerHtml = EncodeReportText(unit.Comment);
                                                            uTD5_1.Attributes.Add("style", "font-weight: bold;color: red;");
                                                            uTR1.ChildNodes.Append(uTD5_1);
                                                        }
                                                        // The finished table goes after the div's existing
                                                        // content.
                                                        units.AppendChild(unitTable);
                                                    }
                                                }
                                                else if (HeaderField.FieldType.ToLower() == "meterlist" && ApplicationConfig.IsMeterUpdate.ToLower() == "true" && Dnode.Id == HeaderField.FieldId && null != HeaderField.UDSelectedOption)
                                                {
                                                    // The stored readings are a JSON array of
                                                    // MeterReadingInfo; each element becomes one table
                                                    // row.
                                                    List<MeterReadingInfo> meters = JSONHelper.JsonDeserialize<List<MeterReadingInfo>>(HeaderField.UDSelectedOption);
                                                    HtmlAgilityPack.HtmlNode meterlists = document.DocumentNode.SelectSingleNode("//div[@id='" + HeaderField.FieldId + "']");
                                                    HtmlAgilityPack.HtmlNode newDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                                    HtmlAgilityPack.HtmlNode unitTable = document.CreateElement("table");
                                                    unitTable.Attributes.Add("style", "width:100%;border: 0px solid #CCC;");
                                                    HtmlAgilityPack.HtmlNode uTR = document.CreateElement("tr");
                                                    uTR.Attributes.Add("style", "text-align: left;font-family: Segoe UI; font-weight: 400;");
                                                    unitTable.ChildNodes.Append(uTR);
                                                    HtmlAgilityPack.HtmlNode uTD = document.CreateElement("td");
                                                    uTD.InnerHtml = lbl_Meter;
                                                    uTR.ChildNodes.Append(uTD);
                                                    HtmlAgilityPack.HtmlNode uTD1 = document.CreateElement("td");
                                                    uTD1.InnerHtml = lbl_Meter_Type;
                                                    uTR.ChildNodes.Append(uTD1);
                                                    HtmlAgilityPack.HtmlNode uTD2 = document.CreateElement("td");
                                                    uTD2.InnerHtml = lbl_Sequence;
                                                    uTR.ChildNodes.Append(uTD2);
                                                    HtmlAgilityPack.HtmlNode uTD3 = document.CreateElement("td");
                                                    uTD3.InnerHtml = lbl_Current_Reading;
                                                    uTR.ChildNodes.Append(uTD3);
                                                    HtmlAgilityPack.HtmlNode uTD4 = document.CreateElement("td");
                                                    uTD4.InnerHtml = lbl_Replaced;
                                                    uTR.ChildNodes.Append(uTD4);
                                                    HtmlAgilityPack.HtmlNode uTD5 = document.CreateElement("td");
                                                    uTD5.InnerHtml = lbl_Last_Reading;
                                                    uTR.ChildNodes.Append(uTD5);
                                                    HtmlAgilityPack.HtmlNode uTD6 = document.CreateElement("td");
                                                    uTD6.InnerHtml = lbl_Total_Reading;
                                                    uTR.ChildNodes.Append(uTD6);

                                                    foreach (MeterReadingInfo meter in meters)
                                                    {
                                                        HtmlAgilityPack.HtmlNode uTR1 = document.CreateElement("tr");
                                                        unitTable.ChildNodes.Append(uTR1);
                                                        uTD = document.CreateElement("td");
                                                        // The first column reads like "Meter_3", built from
                                                        // the translated meter label and the encoded meter
                                                        // number.
                                                        uTD.InnerHtml = lbl_Meter + "_" + EncodeReportText(meter.MeterNo);
                                                        uTR1.ChildNodes.Append(uTD);
                                                        uTD1 = document.CreateElement("td");
                                                        uTD1.InnerHtml = EncodeReportText(meter.MeterType);
                                                        uTR1.ChildNodes.Append(uTD1);
                                                        uTD2 = document.CreateElement("td");
                                                        // A replaced meter shows sequence + 1 and a current
                                                        // reading of "0"; a sequence of 2 is shown as 3.
                                                        if (meter.IsMeterReplaced)
                                                        {
                                                            uTD2.InnerHtml = Convert.ToString(meter.SequenceNo + 1);
                                                        }
                                                        else
                                                        {
                                                            uTD2.InnerHtml = Convert.ToString(meter.SequenceNo);
                                                        }
                                                        uTR1.ChildNodes.Append(uTD2);
                                                        uTD3 = document.CreateElement("td");
                                                        if (meter.IsMeterReplaced)
                                                        {
                                                            uTD3.InnerHtml = "0";
                                                        }
                                                        else
                                                        {
                                                            uTD3.InnerHtml = Convert.ToString(meter.CurrentReading);
                                                        }
                                                        uTR1.ChildNodes.Append(uTD3);
                                                        uTD4 = document.CreateElement("td");
                                                        HtmlAgilityPack.HtmlNode inputCheckbox = document.CreateElement("input");
                                                        // The replaced column shows the translated yes or no
                                                        // text.
                                                        uTD4.InnerHtml = meter.IsMeterReplaced ? lbl_yes : lbl_no;

                                                        uTR1.ChildNodes.Append(uTD4);
                                                        uTD5 = document.CreateElement("td");
                                                        uTD5.InnerHtml = Convert.ToString(meter.LastReading);
                                                        uTR1.ChildNodes.Append(uTD5);
                                                        uTD6 = document.CreateElement("td");
                                                        // The total is TotalReading minus PreviousReading
                                                        // plus the newest reading. With total 1000, previous
                                                        // 200 and current 250 it shows 1050; for a replaced
                                                        // meter LastReading takes the place of current, so
                                                        // last 300 gives 1100.
                                                        if (meter.IsMeterReplaced)
                                                        {
                                                            uTD6.InnerHtml = Convert.ToString(meter.TotalReading - meter.PreviousReading + meter.LastReading);
                                                        }
                                                        else
                                                        {
                                                            uTD6.InnerHtml = Convert.ToString(meter.TotalReading - meter.PreviousReading + meter.CurrentReading);
                                                        }
                                                        uTR1.ChildNodes.Append(uTD6);
                                                    }
                                                    // The meter table is appended to the first div with
                                                    // the field's id.
                                                    meterlists.AppendChild(unitTable);
                                                }
                                                //Creating Select Node
                                                if (null != HeaderField.FieldType && HeaderField.FieldType.ToLower().Trim() == "dropdown" && Dnode.Id == HeaderField.FieldId)
                                                {
                                                    // Dropdown divs get a label with the option text
                                                    // whose key equals the first selected option. With
                                                    // no selection or an empty option text, the label
                                                    // stays empty but is still appended.
                                                    HtmlAgilityPack.HtmlNode newdiv = document.DocumentNode.SelectSingleNode("//div[@id='" + HeaderField.FieldId + "']");
                                                    HtmlAgilityPack.HtmlNode label = document.CreateElement("label");



                                                    var selectedvalue = HeaderField.Options.Where(gr => null != HeaderField.SelectedOption && HeaderField.SelectedOption.Any() && gr.Key == HeaderField.SelectedOption[0].ToString()).Select(g => new { g.Value });
                                                    if (null != selectedvalue && selectedvalue.Any() && selectedvalue.ToList()[0].Value != "")
                                                    {
                                                        string sel_value = Convert.ToString(selectedvalue.ToList()[0].Value) ?? "";
                                                        // A trailing " extradata:" part is cut off at its
                                                        // last occurrence: "Blue extradata:42" becomes
                                                        // "Blue".
                                                        if (sel_value.Contains("extradata:"))
                                                        {
                                                            sel_value = sel_value.Substring(0, sel_value.LastIndexOf(@" extradata:"));
                                                        }
                                                        label.InnerHtml = EncodeReportText(sel_value);
                                                    }
                                                    newdiv.AppendChild(label);
                                                }

                                                // The reporttype div shows the activity name read
                                                // from FormMasterID.
                                                if (Dnode.Id == "reporttype")
                                                {
                                                    Dnode.InnerHtml = activityname;
                                                }
                                                // The reportno div reads like "Report#:55", using
                                                // the translated report word and the response line
                                                // id.
                                                if (Dnode.Id == "reportno")
                                                {
                                                    Dnode.InnerHtml = lbl_Report + "#:" + responselineid;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //signature table creation.
                        if (!ispreview)
                        {
                            // The signature table is for final reports only. It goes at the end of
                            // the body as four rows (type, image, name, date), each with a leading
                            // header cell and one column per signer.
                            if (SignatureInfo.Count > 0)
                            {
                                // Columns share 80% of the width, and the integer division runs
                                // first: 3 signers give 80 / 3 = 26, so each cell gets width:26%.
                                float colwidth = 80 / SignatureInfo.Count;
                                HtmlAgilityPack.HtmlNode body = document.DocumentNode.SelectSingleNode("//body");
                                HtmlAgilityPack.HtmlNode newDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                HtmlAgilityPack.HtmlNode newTable = document.CreateElement("table");
                                newTable.Attributes.Add("style", "width:100%;");
                                HtmlAgilityPack.HtmlNode Signhead = document.CreateElement("tr");
                                newTable.ChildNodes.Append(Signhead);
                                HtmlAgilityPack.HtmlNode SignTD = document.CreateElement("td");
                                SignTD.Attributes.Add("scope", "row");
                                SignTD.Attributes.Add("class", "sectionheader");
                                SignTD.InnerHtml = lbl_Signed_By;
                                Signhead.ChildNodes.Append(SignTD);
                                foreach (var row in SignatureInfo)
                                {
                                    HtmlAgilityPack.HtmlNode SignHTD = document.CreateElement("td");
                                    SignHTD.Attributes.Add("style", "width:" + colwidth + "%");
                                    SignHTD.InnerHtml = EncodeReportText(row.SignatureType);
                                    Signhead.ChildNodes.Append(SignHTD);
                                }

                                HtmlAgilityPack.HtmlNode SignImage = document.CreateElement("tr");
                                newTable.ChildNodes.Append(SignImage);
                                HtmlAgilityPack.HtmlNode SignImageTD = document.CreateElement("td");
                                SignImageTD.Attributes.Add("class", "sectionheader");
                                SignImageTD.Attributes.Add("scope", "row");
                                SignImageTD.InnerHtml = lbl_Signature;
                                SignImage.ChildNodes.Append(SignImageTD);
                                foreach (var row in SignatureInfo)
                                {
                                    HtmlAgilityPack.HtmlNode SignImageHTD = document.CreateElement("td");
                                    SignImageHTD.Attributes.Add("style", "width:" + colwidth + "%");
                                    HtmlAgilityPack.HtmlNode img = document.CreateElement("img");
                                    // Only the text after the first '=' is kept as the file name:
                                    // "show?name=s1.png" gives "s1.png"; without '=' the whole URL
                                    // is used.
                                    int index = row.SignatureURL.IndexOf('=');
                                    string result = string.Empty;
                                    if (index >= 0)
                                    {
                                        result = row.SignatureURL.Substring(index + 1);
                                    }
                                    else
                                    {
                                        result = row.SignatureURL;
                                    }
                                    // The image source is a local path under the
                                    // InspectionSignature setting; when that file does not exist,
                                    // the cell gets an img with no src.
                                    if (File.Exists(ConfigurationManager.AppSettings["InspectionSignature"] + "\\" + result))
                                    {
                                        img.SetAttributeValue("src", ConfigurationManager.AppSettings["InspectionSignature"] + "\\" + result);
                                        img.SetAttributeValue("width", "100%;");
                                    }
                                    SignImageHTD.AppendChild(img);
                                    SignImage.ChildNodes.Append(SignImageHTD);
                                }

                                HtmlAgilityPack.HtmlNode Signname = document.CreateElement("tr");
                                newTable.ChildNodes.Append(Signname);
                                HtmlAgilityPack.HtmlNode SignnameTD = document.CreateElement("td");
                                SignnameTD.Attributes.Add("class", "sectionheader");
                                SignnameTD.Attributes.Add("scope", "row");
                                SignnameTD.InnerHtml = lbl_Name;
                                Signname.ChildNodes.Append(SignnameTD);
                                foreach (var row in SignatureInfo)
                                {
                                    HtmlAgilityPack.HtmlNode SignnameHTD = document.CreateElement("td");
                                    SignnameHTD.Attributes.Add("style", "width:" + colwidth + "%");
                                    SignnameHTD.InnerHtml = EncodeReportText(row.SignatureName);
                                    Signname.ChildNodes.Append(SignnameHTD);
                                }

                                HtmlAgilityPack.HtmlNode SignDate = document.CreateElement("tr");
                                newTable.ChildNodes.Append(SignDate);
                                HtmlAgilityPack.HtmlNode SignDateTD = document.CreateElement("td");
                                SignDateTD.Attributes.Add("class", "sectionheader");
                                SignDateTD.Attributes.Add("scope", "row");
                                SignDateTD.InnerHtml = lbl_date_time;
                                SignDate.ChildNodes.Append(SignDateTD);
                                foreach (var row in SignatureInfo)
                                {
                                    HtmlAgilityPack.HtmlNode SignDateHTD = document.CreateElement("td");
                                    SignDateHTD.Attributes.Add("style", "width:" + colwidth + "%");
                                    SignDateHTD.InnerHtml = EncodeReportText(row.CreatedDate);
                                    SignDate.ChildNodes.Append(SignDateHTD);
                                }

                                // The table is appended after all template content, including any
                                // sections filled above.
                                body.AppendChild(newTable);
                            }
                        }

                        if (null != Himg)
                        {
                            foreach (var INode in Himg)
                            {
                                // The header logo, when one was found, is embedded as a data URI;
                                // with no logo the template's own src stays.
                                if (INode.Id == "headerlogo")
                                {
                                    if (logo != "")
                                    {
                                        INode.SetAttributeValue("src", "data:image/jpg;base64," + logo);
                                    }
                                }
                            }
                        }
                    }

                    // Pictures are added only for final reports; drafts never include them.
                    if (!ispreview)
                    {
                        // With a report index number, pictures are narrowed to general ones
                        // (PhotoQuestionID "0") and those linked to the photo question ids
                        // recorded above. Distinct keeps each id once, so a picture is added at
                        // most once.
                        if (reportindexno != null && reportindexno != "")
                        {
                            lstPhotoQuestionIds = lstPhotoQuestionIds.Distinct().ToList();
                            List<PictureInfo> newpictureinfo = new List<PictureInfo>();
                            foreach (PictureInfo picinfo in PictureInfo)
                            {
                                if (picinfo.PhotoQuestionID == "0")
                                {
                                    newpictureinfo.Add(picinfo);
                                }
                                else
                                {
                                    for (var i = 0; i < lstPhotoQuestionIds.Count; i++)
                                    {
                                        // An empty PhotoQuestionID never matches, even if an empty
                                        // id was recorded.
                                        if (picinfo.PhotoQuestionID != "" && picinfo.PhotoQuestionID == lstPhotoQuestionIds[i])
                                        {
                                            newpictureinfo.Add(picinfo);
                                        }
                                    }
                                }
                            }
                            // The filtered list replaces the caller's list for the rest of the
                            // method.
                            PictureInfo = newpictureinfo;
                        }
                        // Page break before the Pictures heading: "always" when images are resized
                        // to the page, otherwise "avoid". ImageResizeOnReport must be set, since
                        // it is trimmed without a null check.
                        string pagebreak = "avoid";
                        if (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true")
                        {
                            pagebreak = "always";
                        }
                        // An empty list adds no heading and no images.
                        if (PictureInfo.Count > 0)
                        {
                            // With isupdate each image path comes from the document store and the
                            // size is read from the file. Otherwise images come from the local
                            // InspectionImages folder, sizes come from the stored values, and
                            // annotation tables are added.
                            if (isupdate == true)
                            {
                                HtmlAgilityPack.HtmlNode body = document.DocumentNode.SelectSingleNode("//body");
                                // Picture Link in HTML
                                HtmlAgilityPack.HtmlNode PicLink = HtmlAgilityPack.HtmlNode.CreateNode("<div><p style='text-align:center;font-weight:bold;text-decoration:underline;font-size:12px;font-family:Arial;page-break-before:" + pagebreak + ";'>" + lbl_Pictures + "</p></div>");
                                HtmlAgilityPack.HtmlNode newsDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                // The Pictures heading is added for every ReportSendingOption
                                // except "unintegrated"; the images themselves follow only for
                                // "integrated" or "link".
                                if (ApplicationConfig.ReportSendingOption.Trim().ToLower() != "unintegrated")
                                {
                                    body.AppendChild(PicLink);
                                }

                                for (int i = 0; i < PictureInfo.Count; i++)
                                {
                                    HtmlAgilityPack.HtmlNode caption = HtmlAgilityPack.HtmlNode.CreateNode("<div  style='page-break-before:avoid;'>" + EncodeReportText(PictureInfo[i].PhotoQuestion) + "</div>");
                                    string Imagefullname = PictureInfo[i].PhotoName;
                                    // As with signatures, the stored name is the text after the
                                    // first '=' in PhotoName.
                                    int index = Imagefullname.IndexOf('=');
                                    string Imagename = string.Empty;
                                    if (index >= 0)
                                    {
                                        Imagename = Imagefullname.Substring(index + 1);
                                    }
                                    else
                                    {
                                        Imagename = Imagefullname;
                                    }
                                    Dictionary<string, string> output = new Dictionary<string, string>();
                                    // The document handler is a class member created on first use.
                                    if (null == dochandler)
                                    {
                                        dochandler = new DocumentHandler();
                                    }
                                    // IsIDMEnabled "true" resolves the image through
                                    // IDMlinkTopath, any other value through BHLsearch; both
                                    // return a map from image name to path.
                                    if (ApplicationConfig.IsIDMEnabled.Trim().ToLower() == "true")
                                    {
                                        output = dochandler.IDMlinkTopath(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, Imagename, "filename", companylist, "");

                                    }
                                    else
                                    {
                                        output = dochandler.BHLsearch(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, Imagename, "filename", companylist, "");
                                    }
                                    HtmlAgilityPack.HtmlNode newDiv1 = null;

                                    // The path found replaces the header logo text in logo. A
                                    // missing key throws KeyNotFoundException, which the outer
                                    // catch logs and rethrows.
                                    logo = output[Imagename];
                                    if (ApplicationConfig.ReportSendingOption.Trim().ToLower() == "integrated" || ApplicationConfig.ReportSendingOption.Trim().ToLower() == "link")
                                    {
                                        // A picture whose file is not on disk is skipped without
                                        // any message in the report.
                                        if (File.Exists(logo))
                                        {
                                            using (FileStream streamBitmap = new FileStream(logo, FileMode.Open, FileAccess.Read))
                                            {
                                                // The image size is read from the file itself; the
                                                // stream and the image are disposed after each
                                                // picture.
                                                using (System.Drawing.Image picture = System.Drawing.Image.FromStream(streamBitmap))
                                                {
                                                    double dWidth = picture.Width;
                                                    double dHeight = picture.Height;
                                                    // SetimageHW turns the pixel size into report width
                                                    // and height. The third argument is false here
                                                    // because this branch loads no annotations.
                                                    Dictionary<string, double> ReportedImageArray = SetimageHW(dWidth, dHeight, false, (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true") ? true : false);
                                                    // With resizing, every image after the first starts
                                                    // a new page; the first image, and all images
                                                    // without resizing, use an auto break.
                                                    if (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true" && i > 0)
                                                    {
                                                        pagebreak = "always";
                                                    }
                                                    else
                                                    {
                                                        pagebreak = "auto";
                                                    }

                                                    newDiv1 = HtmlAgilityPack.HtmlNode.CreateNode("<div style='page-break-before:" + pagebreak + "'></div>");
                                                    // Each picture is an image element whose src is a
                                                    // file path the converter loads (images are turned
                                                    // on below), followed by its encoded question text
                                                    // and an optional caption.
                                                    HtmlAgilityPack.HtmlNode img = document.CreateElement("image");
                                                    img.Attributes.Add("src", logo);
                                                    img.Attributes.Add("width", ReportedImageArray["width"] + "px");
                                                    img.Attributes.Add("heigth", ReportedImageArray["height"] + "px");
                                                    if (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true")
                                                    {
                                                        // Centers the image in a 630px area: a width of 430
                                                        // gives (630 - 430) / 2 = 100px left padding.
                                                        // Convert.ToInt32 rounds the width before the
                                                        // subtraction.
                                                        img.Attributes.Add("style", "padding-left:" + ((630 - Convert.ToInt32(ReportedImageArray["width"])) / 2) + "px;");
                                                    }
                                                    body.AppendChild(newDiv1);
                                                    body.AppendChild(img);
                                                    body.AppendChild(caption);
                                                    // The caption line is left out when PhotoCaption is
                                                    // empty.
                                                    if (PictureInfo[i].PhotoCaption != "")
                                                    {
                                                        HtmlAgilityPack.HtmlNode caption1 = HtmlAgilityPack.HtmlNode.CreateNode("<div>" + lbl_Caption + ": " + EncodeReportText(PictureInfo[i].PhotoCaption) + "</div>");
                                                        body.AppendChild(caption1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same heading rule as the isupdate branch above.
                                HtmlAgilityPack.HtmlNode body = document.DocumentNode.SelectSingleNode("//body");
                                // Picture Link in HTML
                                HtmlAgilityPack.HtmlNode PicLink = HtmlAgilityPack.HtmlNode.CreateNode("<div><p style='text-align:center;font-weight:bold;text-decoration:underline;font-size:12px;font-family:Arial;page-break-before:" + pagebreak + ";'>" + lbl_Pictures + "</p></div>");
                                HtmlAgilityPack.HtmlNode newsDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                if (ApplicationConfig.ReportSendingOption.Trim().ToLower() != "unintegrated")
                                {
                                    body.AppendChild(PicLink);
                                }

                                for (int i = 0; i < PictureInfo.Count; i++)
                                {
                                    HtmlAgilityPack.HtmlNode caption = HtmlAgilityPack.HtmlNode.CreateNode("<div style='page-break-before:avoid;'>" + EncodeReportText(PictureInfo[i].PhotoQuestion) + "</div>");
                                    string Imagefullname = PictureInfo[i].PhotoName;
                                    int index = Imagefullname.IndexOf('=');
                                    string Imagename = string.Empty;

                                    if (index >= 0)
                                    {
                                        Imagename = Imagefullname.Substring(index + 1);
                                    }
                                    else
                                    {
                                        Imagename = Imagefullname;
                                    }

                                    //Prepare filepath as working every case   
                                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["CompressImage"]))
                                    {
                                        logo = ConfigurationManager.AppSettings["InspectionImages"] + "\\CompressedImage\\" + Imagename;
                                    }
                                    else
                                    {
                                        logo = ConfigurationManager.AppSettings["InspectionImages"] + "\\" + Imagename;
                                    }
                                    HtmlAgilityPack.HtmlNode newDiv1 = null;
                                    if (ApplicationConfig.ReportSendingOption.Trim().ToLower() == "integrated" || ApplicationConfig.ReportSendingOption.Trim().ToLower() == "link")
                                    {
                                        // As above, a picture whose file is missing is skipped.
                                        if (File.Exists(logo))
                                        {
                                            List<AnnotationInfo> annotationlist = null;
                                            PicManager = new Picture.Business.PictureManager();
                                            // Annotations are fetched per picture, and a new
                                            // PictureManager is created for each picture and
                                            // stored in the PicManager member.
                                            annotationlist = PicManager.GetAnnotations(accesstoken, PictureInfo[i].PhotoID, responselineid, FormMasterID, companylist, user.UserId.ToString());
                                            // The stored Width and Height are used here instead of
                                            // reading the file; the third argument is true when
                                            // the picture has annotations.
                                            Dictionary<string, double> ReportedImageArray = SetimageHW(Convert.ToDouble(PictureInfo[i].Width), Convert.ToDouble(PictureInfo[i].Height), (annotationlist != null && annotationlist.Count > 0) ? true : false, (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true") ? true : false);
                                            // Same page-break rule as above: with resizing, every
                                            // picture after the first starts on a new page.
                                            if (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true" && i > 0)
                                            {
                                                pagebreak = "always";
                                            }
                                            else
                                            {
                                                pagebreak = "auto";
                                            }
                                            newDiv1 = HtmlAgilityPack.HtmlNode.CreateNode("<div style='page-break-before: " + pagebreak + "'></div>");
                                            HtmlAgilityPack.HtmlNode img = document.CreateElement("image");
                                            img.Attributes.Add("src", logo);
                                            img.Attributes.Add("width", ReportedImageArray["width"] + "px");
                                            img.Attributes.Add("heigth", ReportedImageArray["height"] + "px");
                                            if (ApplicationConfig.ImageResizeOnReport.Trim().ToLower() == "true")
                                            {
                                                img.Attributes.Add("style", "padding-left:" + ((630 - Convert.ToInt32(ReportedImageArray["width"])) / 2) + "px;");
                                            }
                                            body.AppendChild(newDiv1);
                                            body.AppendChild(img);
                                            body.AppendChild(caption);
                                            if (PictureInfo[i].PhotoCaption != "")
                                            {
                                                HtmlAgilityPack.HtmlNode caption1 = HtmlAgilityPack.HtmlNode.CreateNode("<div>" + lbl_Caption + ": " + EncodeReportText(PictureInfo[i].PhotoCaption) + "</div>");
                                                body.AppendChild(caption1);
                                            }
                                            // Annotated pictures get a bordered table right after
                                            // the caption, with an ID and text header row and one
                                            // row per annotation.
                                            if (annotationlist != null && annotationlist.Count > 0)
                                            {
                                                HtmlAgilityPack.HtmlNode datatable = document.CreateElement("table");
                                                datatable.Attributes.Add("border", "1");
                                                datatable.Attributes.Add("style", "page-break-after:avoid;");
                                                HtmlAgilityPack.HtmlNode trow = document.CreateElement("tr");
                                                datatable.ChildNodes.Append(trow);
                                                HtmlAgilityPack.HtmlNode tcell1 = document.CreateElement("td");
                                                tcell1.Attributes.Add("style", "font-weight: bold;");
                                                tcell1.InnerHtml = lbl_ID;
                                                trow.ChildNodes.Append(tcell1);
                                                HtmlAgilityPack.HtmlNode tcell2 = document.CreateElement("td");
                                                tcell2.Attributes.Add("style", "font-weight: bold;");
                                                tcell2.InnerHtml = lbl_Annotation_Text;
                                                trow.ChildNodes.Append(tcell2);
                                                foreach (AnnotationInfo a in annotationlist)
                                                {
                                                    HtmlAgilityPack.HtmlNode trow1 = document.CreateElement("tr");
                                                    datatable.ChildNodes.Append(trow1);
                                                    HtmlAgilityPack.HtmlNode tcell1_1 = document.CreateElement("td");
                                                    tcell1_1.InnerHtml = EncodeReportText(a.annotationid);
                                                    trow1.ChildNodes.Append(tcell1_1);
                                                    HtmlAgilityPack.HtmlNode tcell2_1 = document.CreateElement("td");
                                                    tcell2_1.InnerHtml = EncodeReportText(a.annotationtext);
                                                    trow1.ChildNodes.Append(tcell2_1);
                                                }
                                                body.AppendChild(datatable);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Videos are listed only for final reports, when video is enabled,
                    // ReportSendingOption is not "unintegrated" and IsAttachVideoLink is "true".
                    // They appear as numbered links, not embedded media.
                    if (!ispreview && null != VideoInfo && VideoInfo.Count > 0 && ApplicationConfig.IsVideoEnabled.Trim().ToLower() == "true")
                    {
                        if (ApplicationConfig.ReportSendingOption.Trim().ToLower() != "unintegrated")
                        {
                            if (ApplicationConfig.IsAttachVideoLink.Trim().ToLower() == "true")
                            {
                                HtmlAgilityPack.HtmlNode body = document.DocumentNode.SelectSingleNode("//body");
                                // Picture Link in HTML
                                HtmlAgilityPack.HtmlNode PicLink = HtmlAgilityPack.HtmlNode.CreateNode("<div><p style='text-align:center;font-weight:bold;text-decoration:underline;font-size:12px;font-family:Arial;page-break-before:avoid;'>" + lbl_Videos + "</p></div>");
                                HtmlAgilityPack.HtmlNode newsDiv = HtmlAgilityPack.HtmlNode.CreateNode("<div>&nbsp;</div>");
                                // The Videos heading never forces a page break.
                                body.AppendChild(PicLink);
                                for (int i = 0; i < VideoInfo.Count; i++)
                                {
                                    HtmlAgilityPack.HtmlNode caption = HtmlAgilityPack.HtmlNode.CreateNode("<div>" + EncodeReportText(VideoInfo[i].PhotoQuestion) + "</div>");
                                    // Each row reads like "1)" followed by a link whose href is
                                    // the encoded URL and whose text is the encoded file name.
                                    HtmlAgilityPack.HtmlNode VIDEOLink = HtmlAgilityPack.HtmlNode.CreateNode(@"<div> " + (i + 1) + @")<a href='" + EncodeReportText(VideoInfo[i].PhotoURL) + @"'>" + EncodeReportText(VideoInfo[i].PhotoName) + @"</a></div>");
                                    body.AppendChild(caption);
                                    body.AppendChild(VIDEOLink);
                                    // A caption paragraph follows only when PhotoCaption is not
                                    // empty.
                                    if (VideoInfo[i].PhotoCaption != "")
                                    {
                                        HtmlAgilityPack.HtmlNode caption1 = HtmlAgilityPack.HtmlNode.CreateNode("<div><p>" + lbl_Caption + ": " + EncodeReportText(VideoInfo[i].PhotoCaption) + "</p></div>");
                                        body.AppendChild(caption1);
                                    }
                                }
                            }
                        }
                    }

                    // Below code is for creating report
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "Before Pechkin: ", 0);
                    // The filled document is saved to memory and read back as one HTML string for
                    // the converter.
                    MemoryStream stream = new MemoryStream();
                    document.Save(stream);
                    stream.Position = 0;
                    string result1 = new StreamReader(stream).ReadToEnd();  // A4 size

                    // Pechkin converter set to A4 paper with margins of 20 on every side.
                    var converter = Pechkin.Factory.Create(new Pechkin.GlobalConfig().SetPaperSize(System.Drawing.Printing.PaperKind.A4).SetMargins(new System.Drawing.Printing.Margins(20, 20, 20, 20)));
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "In Pechkin: ", 0);
                    Pechkin.ObjectConfig objConfig = new Pechkin.ObjectConfig();
                    objConfig.SetLoadImages(true);
                    // Zoom 1.5, background printing, screen media type and clickable links apply
                    // to the single HTML object converted below.
                    objConfig.SetZoomFactor(1.5);
                    objConfig.SetPrintBackground(true);
                    objConfig.SetScreenMediaType(true);
                    objConfig.SetCreateExternalLinks(true);
                    // Every page footer carries "Report #: <responselineid>"; drafts also get the
                    // translated Draft Report text in the header.
                    objConfig.Footer.SetCenterText(lbl_Report + " #: " + responselineid);
                    if (ispreview)
                    {
                        objConfig.Header.SetCenterText(lbl_Draft_Report);
                    }
                    // pdf holds the whole PDF in memory as bytes, and the steps below either
                    // upload it or write it to disk.
                    var pdf = converter.Convert(objConfig, result1);
                    // The size is logged in megabytes as bytes / 1024 / 1024, so 2,097,152 bytes
                    // logs 2 MB.
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, @"After Pechkin Conversion: " + (Convert.ToSingle(pdf.Length) / 1024) / 1024 + " MB", 0);


                    var settings = ConfigurationManager.AppSettings;
                    String path = string.Empty;
                    // Only the draft branch below writes to this folder; final reports go through
                    // the document handler instead.
                    if (!ispreview)
                    {
                        path = settings["InspectionReport"] + @"\";
                    }
                    else
                    {
                        path = settings["DraftedInspectionReport"] + @"\";
                    }

                    for (int j = 0; j < invalidFileNameChars.Length; j++)
                    {
                        // Each invalid character is replaced in turn in both numbers; null numbers
                        // are left as they are.
                        if (null != serialnumber)
                        {
                            serialnumber = serialnumber.Replace(invalidFileNameChars[j], '_');
                        }
                        if (null != unitnumber)
                        {
                            unitnumber = unitnumber.Replace(invalidFileNameChars[j], '_');
                        }
                    }
                    // A non-empty service center code gets a trailing underscore and a non-empty
                    // index number a leading one, so empty parts add no separators of their own.
                    if (servicecentercode != "")
                    {
                        servicecentercode = servicecentercode + "_";
                    }

                    if (reportindexno != "")
                    {
                        reportindexno = "_" + reportindexno;
                    }
                    // Example: "SC1_" + "Delivery" + "_S9_U7_55" + "_2" gives
                    // "SC1_Delivery_S9_U7_55_2.pdf".
                    FileName = servicecentercode + activityname + "_" + serialnumber + "_" + unitnumber + "_" + responselineid + reportindexno + ".pdf";
                    // Collapses the double underscores left by an empty serial or unit number:
                    // "Delivery__U7_55.pdf" becomes "Delivery_U7_55.pdf". Replace makes one pass,
                    // so three underscores in a row end as two.
                    FileName = FileName.Replace("__", "_");
                    if (!ispreview)
                    {
                        if (null == dochandler)
                        {
                            dochandler = new DocumentHandler();
                        }
                        // Only an IsIDMEnabled value of "false" uploads through UploadFileToBHL,
                        // with an optional local copy; any other value goes to IDMUpload.
                        if (ApplicationConfig.IsIDMEnabled.Trim().ToLower() == "false")
                        {
                            // The upload result becomes the method's return value for final
                            // reports.
                            dictPath = dochandler.UploadFileToBHL(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, FileName, pdf, "report", companylist, user.UserId.ToString());
                            if (ApplicationConfig.EnableSaveReportOnLocal.Trim().ToLower() == "true")
                            {
                                string pathdata = ConfigurationManager.AppSettings["InspectionReport"].ToString();
                                // Form "2" reports that have a service order number are saved
                                // locally in the ReportWithServiceOrder subfolder.
                                if (FormMasterID == "2" && null != serviceordernumber && serviceordernumber != "")
                                {
                                    pathdata += "\\ReportWithServiceOrder";
                                }
                                // The local copy uses the same file name as the uploaded report.
                                dochandler.SaveFile(accesstoken, pdf, FileName, pathdata, user.UserId.ToString());
                            }
                        }
                        else
                        {
                            // EnableIDMUploadByJob is lowercased and then parsed with
                            // Convert.ToBoolean, so it must be set and read true or false.
                            dictPath = dochandler.IDMUpload(accesstoken, dealercode, responselineid, filledtemplatedata, user.UserName, FileName, pdf, "report", companylist, user.UserId.ToString(), Convert.ToBoolean(ApplicationConfig.EnableIDMUploadByJob.ToLower()));
                        }
                    }
                    if (ispreview)
                    {
                        // Drafts are written to the DraftedInspectionReport folder, which is
                        // created when it is missing.
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // Draft names leave out the service center code and get the first unused
                        // running number: with _1 and _2 present, the new file ends in _3.pdf.
                        FileName = activityname + "_" + serialnumber + "_" + unitnumber + "_" + responselineid + reportindexno;
                        int fileNo = 1;
                        while (File.Exists(path + FileName + "_" + fileNo + ".pdf"))
                        {
                            fileNo++;
                        }
                        FileName = FileName + "_" + fileNo + ".pdf";
                        FileName = FileName.Replace("__", "_");
                        // FileMode.Create would overwrite an existing file, but the loop above has
                        // already picked a name that does not exist.
                        FileStream stream1 = new FileStream(path + FileName, FileMode.Create);
                        stream1.Write(pdf, 0, pdf.Length);
                        stream1.Close();
                        stream1.Dispose();
                        // Drafts return their bare file name with an empty value.
                        dictPath.Add(FileName, "");
                    }
                }
                else
                {
                    // Marker returned when no template name was given, in place of a file entry.
                    dictPath.Add("_notmaintained_", "");
                }
                if (canLog)
                {
                    // End entry, written only when start logging was also on.
                    LogUtility.AddLogDetails(user.UserId.ToString(), classAndMethodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // When detailed logging was off, the parameter summary is built here so the
                // exception entry still includes it.
                if (logGuid == string.Empty)
                {
                    logGuid = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? "" : "***") +
                                                        Environment.NewLine + "responselineid:" + responselineid +
                                                        Environment.NewLine + "htmltemplatename:" + htmltemplatename +
                                                        Environment.NewLine + "FormMasterID:" + FormMasterID +
                                                        Environment.NewLine + "dealercode:" + dealercode +
                                                        Environment.NewLine + "userid:" + user.UserId.ToString() +
                                                        Environment.NewLine + "unitnumber:" + unitnumber +
                                                        Environment.NewLine + "serialnumber:" + serialnumber +
                                                        Environment.NewLine + "ispreview:" + ispreview.ToString() +
                                                        Environment.NewLine + "isupdate:" + isupdate.ToString() +
                                                        Environment.NewLine + "companylist:" + companylist[0].ToString() +
                                                        Environment.NewLine;
                }
                // Logs the message and stack trace and writes a performance trace; the rethrow
                // then passes the original exception to the caller, so no partial result is
                // returned.
                LogUtility.AddLogDetails(user.UserId.ToString(), classAndMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, logGuid, "", ex.Message, ex.StackTrace);
                MELNELIN.eInspection.Utilities.Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + @"\" + Constants.TRANSACTION_FILE, "error in create report: " + ex.StackTrace, 0);
                throw;
            }
            return dictPath;
        }

        /// <summary>
        /// HTML-encodes any value before it goes into InnerHtml or markup built from strings. Null
        /// becomes "" through Convert.ToString, and "&lt;b&gt;&amp;" becomes
        /// "&amp;lt;b&amp;gt;&amp;amp;"; the ?? "" keeps the result non-null.
        /// </summary>
        private static string EncodeReportText(object value)
        {
            return System.Net.WebUtility.HtmlEncode(Convert.ToString(value)) ?? "";
        }
    }
}
