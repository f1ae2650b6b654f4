/*
 * Turns an inspection template object into an HTML form fragment, and wraps data-layer lookups for
 * service centers, equipment offices, purposes and unit details into dictionaries or strings. The
 * HTML builder walks sections in order and writes each field by its type, passing every value
 * through EncodeHtml. The lookup methods share one pattern: optional start logging, lazy creation
 * of the shared TemplateData object, one data call, reading the first table of the returned
 * DataSet, then end logging. On any failure they log the exception with their parameters and
 * rethrow it. GetPurposeMaster also calls an equipment transaction service first, so that a
 * purpose mapped to the unit's current transaction can be put ahead of the rest.
 */
using MELNELIN.eInspection.ZensaTra;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using FieldInfo = MELNELIN.eInspection.Entities.FieldInfo;
using System.Text;
using MELNELIN.Template.Data;

namespace MELNELIN.Template.Business
{
   public partial class Template
    {

        /// <summary>
        /// Builds the markup by appending to one StringBuilder in section order: header, body and
        /// footer sections are each recognised by name, and any other section adds nothing. Field
        /// values, ids and labels all go through EncodeHtml before being placed inside
        /// single-quoted attributes or text. A null template yields just "&lt;div&gt;&lt;/div&gt;";
        /// a non-null template must have a non-null SectionInfo list, since it is enumerated
        /// without a check.
        /// </summary>
        private string GetInspectionTemplateHtml(TemplateInfo templateinfo)
        {
            StringBuilder templateHtml = new StringBuilder();
            try
            {
                templateHtml.Append("<div>");
                if (templateinfo != null)
                {
                    // Sections are rendered in list order, so two sections both named "header" are
                    // both written, one after the other.
                    foreach (SectionInfo sec in templateinfo.SectionInfo)
                    {
                        // The section name is lowercased and trimmed before the comparison, so "
                        // Header " matches here.
                        if (sec.SectionName.ToLower().Trim() == "header")
                        {
                            if (sec.FieldInfo != null)
                            {
                                foreach (FieldInfo fie in sec.FieldInfo)
                                {
                                    // Header fields support dropdown, textbox and radiobutton; a
                                    // field of any other type, including label, writes nothing in
                                    // the header.
                                    if (fie.FieldType.ToLower().Trim() == "dropdown")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        // The select element gets no name or id, so only the
                                        // preceding label carries the field id.
                                        templateHtml.Append("<select>");
                                        if (fie.Options != null && fie.Options.Count > 0)
                                        {
                                            foreach (DataItem data in fie.Options)
                                            {
                                                // Reading index 0 means SelectedOption must be a
                                                // non-null list with at least one entry for every
                                                // dropdown in the header, even when no option is
                                                // chosen.
                                                if (fie.SelectedOption[0] != null)
                                                {
                                                    // The option key is trimmed but the selected value
                                                    // is not: key "A " matches selection "A", while key
                                                    // "A" does not match selection " A".
                                                    if (data.Key.ToString().Trim() == fie.SelectedOption[0].ToString())
                                                    {
                                                        templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "' selected>" + EncodeHtml(data.Value) + "</option>");
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) + "</option>");
                                                    }
                                                }
                                                else
                                                {
                                                    templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) + "</option>");
                                                }
                                            }
                                        }
                                        templateHtml.Append("</select>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().Trim() == "textbox")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        // The textbox value is the first selected entry; a null
                                        // entry becomes an empty value attribute because
                                        // EncodeHtml turns null into an empty string.
                                        templateHtml.Append("<input  type='text' name='" + EncodeHtml(fie.FieldName) + "' id='" + EncodeHtml(fie.FieldId) + "' value='" + EncodeHtml(fie.SelectedOption[0]) + "'>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().Trim() == "radiobutton")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        // A radiobutton field without options renders only its
                                        // label and line break.
                                        if (fie.Options != null && fie.Options.Count > 0)
                                        {
                                            foreach (DataItem data in fie.Options)
                                            {
                                                foreach (string selected in fie.SelectedOption)
                                                {
                                                    if (selected != null)
                                                    {
                                                        // Unlike the dropdown branch, this comparison uses
                                                        // the key as stored, without trimming either side.
                                                        if (data.Key == selected)
                                                        {
                                                            // All radios of the field share FieldName as their
                                                            // name, so the browser treats them as one group;
                                                            // only the option matching a non-null selected entry
                                                            // gets the checked attribute.
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "' checked>" + EncodeHtml(data.Value) ?? "");
                                                        }
                                                        else
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) ?? "");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) ?? "");
                                                    }

                                                }
                                            }
                                        }
                                        templateHtml.Append("</div>");
                                    }
                                }
                            }

                        }

                        else if (sec.SectionName.ToLower().Trim() == "body")
                        {
                            // Body sections render in two passes over FieldInfo: first textboxes
                            // and labels, then one category heading, then question fields.
                            if (sec.FieldInfo != null)
                            {
                                foreach (FieldInfo fie in sec.FieldInfo)
                                {
                                    // Here the type is lowercased but not trimmed, so a type of "
                                    // textbox" is skipped in the body even though the header would
                                    // accept it.
                                    if (fie.FieldType.ToLower().ToString() == "textbox")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        templateHtml.Append("<input  type='text' name='" + EncodeHtml(fie.FieldName) + "' id='" + EncodeHtml(fie.FieldId) + "' value='" + EncodeHtml(fie.SelectedOption[0]) + "'>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().ToString() == "label")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("</div>");
                                    }

                                }
                                // The query is built here but runs only when it is read on
                                // the next line. It is evaluated over all fields, not just
                                // questions, so labels and textboxes count toward the groups.
                                var result = from r in sec.FieldInfo.AsEnumerable()
                                             group r by r.QuestionCategory into gr
                                             where gr.Count() > 1
                                             select new
                                             {
                                                 Key = gr.Key
                                             };
                                // Only groups with more than one field are kept, and index 1 takes
                                // the second such category in grouping order, which is the
                                // first-seen order of QuestionCategory in FieldInfo. With fewer
                                // than two repeated categories the heading label is written
                                // empty. With categories A, A, B, B, C
                                // the list is [A, B] and "B" is written.
                                templateHtml.Append("<div><label id=''>" + EncodeHtml(result.Select(c => c.Key).ElementAtOrDefault(1)) + "</label>");
                                templateHtml.Append("</div>");
                                // Because questions are written in this second pass, every textbox
                                // and label in the section appears above the heading and every
                                // question below it, whatever their order in the list.
                                foreach (FieldInfo fie in sec.FieldInfo)
                                {

                                    if (fie.FieldType.ToLower().ToString() == "question")
                                    {
                                        // Question labels use QuestionMasterID as id and
                                        // QuestionText as text rather than FieldId and FieldName.
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.QuestionMasterID) + "'>" + EncodeHtml(fie.QuestionText) + "</label>");
                                        templateHtml.Append("<br/>");
                                        // AnswerText must be non-null for question fields; when
                                        // AnswerType is anything but radiobutton, each answer is
                                        // skipped and the question shows only its label.
                                        foreach (DataItem data in fie.AnswerText)
                                        {
                                            if (fie.AnswerType.ToLower().Trim() == "radiobutton")
                                            {
                                                foreach (string selected in fie.SelectedOption)
                                                {
                                                    if (selected != null)
                                                    {
                                                        // The answer key is compared with each selected
                                                        // entry to decide which radio is checked.
                                                        if (data.Key.ToString() == selected.ToString())
                                                        {
                                                            // For question radios the group name is
                                                            // QuestionText, the submitted value is the answer's
                                                            // text (Value) and the element id is the answer Key.
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "' checked>" + EncodeHtml(data.Value));
                                                        }
                                                        else
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value));
                                                    }

                                                }
                                            }
                                        }
                                        templateHtml.Append("</div>");
                                    }
                                }
                            }
                        }
                        else if (sec.SectionName.ToLower().Trim() == "footer")
                        {
                            // Footer sections accept textbox, label, dropdown and radiobutton
                            // fields, then write the category heading and questions in the same
                            // way as the body.
                            if (sec.FieldInfo != null)
                            {
                                foreach (FieldInfo fie in sec.FieldInfo)
                                {
                                    // As in the body, textbox and label types are matched without
                                    // trimming, while dropdown and radiobutton below are trimmed.
                                    if (fie.FieldType.ToLower().ToString() == "textbox")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        templateHtml.Append("<input  type='text' name='" + EncodeHtml(fie.FieldName) + "' id='" + EncodeHtml(fie.FieldId) + "' value='" + EncodeHtml(fie.SelectedOption[0]) + "'>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().ToString() == "label")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().Trim() == "dropdown")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        templateHtml.Append("<select>");
                                        if (fie.Options != null && fie.Options.Count > 0)
                                        {
                                            foreach (DataItem data in fie.Options)
                                            {
                                                // Here the list itself is checked for null, but
                                                // index 0 is still read, so a non-null but empty
                                                // SelectedOption list cannot be used with a footer
                                                // dropdown.
                                                if (fie.SelectedOption != null)
                                                {
                                                    // Same trimming rule as the header dropdown: only
                                                    // the option key is trimmed.
                                                    if (data.Key.ToString().Trim() == fie.SelectedOption[0].ToString())
                                                    {
                                                        templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "' selected>" + EncodeHtml(data.Value) + "</option>");
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) + "</option>");
                                                    }
                                                }
                                                else
                                                {
                                                    templateHtml.Append("<option value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) + "</option>");
                                                }
                                            }
                                        }
                                        templateHtml.Append("</select>");
                                        templateHtml.Append("</div>");
                                    }
                                    else if (fie.FieldType.ToLower().Trim() == "radiobutton")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.FieldId) + "'>" + EncodeHtml(fie.FieldName) + "</label>");
                                        templateHtml.Append("<br/>");
                                        if (fie.Options != null && fie.Options.Count > 0)
                                        {
                                            foreach (DataItem data in fie.Options)
                                            {
                                                // Each option is compared with every entry of
                                                // SelectedOption, and a null entry writes the option
                                                // unchecked.
                                                foreach (string selected in fie.SelectedOption)
                                                {
                                                    if (selected != null)
                                                    {
                                                        if (data.Key.ToString() == selected.ToString())
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "' checked>" + EncodeHtml(data.Value) ?? "");
                                                        }
                                                        else
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) ?? "");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.FieldName) + "' value='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value) ?? "");
                                                    }
                                                }
                                            }
                                        }
                                        templateHtml.Append("</div>");
                                    }

                                }
                                var result = from r in sec.FieldInfo.AsEnumerable()
                                             group r by r.QuestionCategory into gr
                                             where gr.Count() > 1
                                             select new
                                             {
                                                 Key = gr.Key
                                             };
                                // Same rule as in the body section: without at least two
                                // QuestionCategory values that each occur more than once, the
                                // heading is empty. The heading written is the second repeated
                                // category in first-seen order.
                                templateHtml.Append("<div><label id=''>" + EncodeHtml(result.Select(c => c.Key).ElementAtOrDefault(1)) + "</label>");
                                templateHtml.Append("</div>");
                                // Footer questions are written after the heading, following the
                                // same two-pass order as the body section.
                                foreach (FieldInfo fie in sec.FieldInfo)
                                {

                                    if (fie.FieldType.ToLower().ToString() == "question")
                                    {
                                        templateHtml.Append("<div><label id='" + EncodeHtml(fie.QuestionMasterID) + "'>" + EncodeHtml(fie.QuestionText) + "</label>");
                                        templateHtml.Append("<br/>");
                                        foreach (DataItem data in fie.AnswerText)
                                        {
                                            if (fie.AnswerType.ToLower().Trim() == "radiobutton")
                                            {
                                                foreach (string selected in fie.SelectedOption)
                                                {
                                                    if (selected != null)
                                                    {
                                                        // A question radio is checked when its answer key
                                                        // equals a non-null selected entry.
                                                        if (data.Key.ToString() == selected.ToString())
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "' checked>" + EncodeHtml(data.Value));
                                                        }
                                                        else
                                                        {
                                                            templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        templateHtml.Append("<input type='radio' name='" + EncodeHtml(fie.QuestionText) + "' value='" + EncodeHtml(data.Value) + "' id='" + EncodeHtml(data.Key) + "'>" + EncodeHtml(data.Value));
                                                    }

                                                }
                                            }
                                        }
                                        templateHtml.Append("</div>");
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes the outer div that wraps all sections, so the result always starts with
                // "<div>" and ends with "</div>".
                templateHtml.Append("</div>");
            }
            catch (Exception)
            {

                throw;
            }
            return templateHtml.ToString();
        }

        /// <summary>
        /// Convert.ToString returns an empty string for null, so null values come out as empty text
        /// rather than failing. WebUtility.HtmlEncode also encodes apostrophes, which keeps values
        /// inside the single-quoted attributes above.
        /// </summary>
        private static string EncodeHtml(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Returns service centers keyed by code, with display text "name-code"; for a row with
        /// ServiceCenter "North" and code "N1" the entry is "N1" -&gt; "North-N1". The result is
        /// null, not empty, when the data call returns no DataSet or its first table has no rows.
        /// </summary>
        public Dictionary<string, string> GetServiceCenters(string accesstoken, string extendemployeeid, List<string> companylist, string userid)
        {
            Dictionary<string, string> servicecenterList = null;
            // The method name for log records is the class prefix followed by this method's name,
            // found through reflection.
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                // Trace records are written only when the global EnableLog switch is on and
                // GetEmpForTraceLog returns true for this user; exception records below are
                // written either way.
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    // The access token is written as "***" so its value never reaches the log;
                    // companylist must hold at least one entry because index 0 is read.
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                // TemplateData is created on first use and kept on the instance, so later calls
                // reuse the same data object.
                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet datasetResult = TemplateData.GetServiceCenters(accesstoken, extendemployeeid, companylist, userid);
                if (datasetResult != null)
                {
                    // The DataSet must contain at least one table, since Tables[0] is read without
                    // a check.
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        servicecenterList = new Dictionary<string, string>();
                        foreach (DataRow dr in datasetResult.Tables[0].Rows)
                        {
                            // When several rows share a service center code, the first row wins
                            // and later ones are skipped, which keeps Add from throwing on
                            // duplicate keys.
                            if (!((servicecenterList as Dictionary<string, string>).ContainsKey(dr["ServiceCenterCode"].ToString())))
                            {
                                servicecenterList.Add(dr["ServiceCenterCode"].ToString(), dr["ServiceCenter"].ToString() + "-" + dr["ServiceCenterCode"].ToString());
                            }
                        }
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                // An empty fwdParam means the start record was not built, either because tracing
                // was off or the failure came first, so the parameters are assembled here for the
                // exception record.
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                // The exception record carries the message and stack trace, whatever the trace
                // setting.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message, ex.StackTrace);

                // A bare throw rethrows the same exception with its original stack trace, so
                // callers still see the failure after it is logged.
                throw;
            }
            return servicecenterList;
        }
        /// <summary>
        /// Returns equipment offices for the given service center code, keyed by EQOfficeCode with
        /// EQOfficeDesc as the value. As with service centers, it returns null when there is no
        /// DataSet or no rows, and the first row wins for a repeated code.
        /// </summary>
        public Dictionary<string, string> GetEquipmentOffice(string accesstoken, string extendemployeeid, List<string> companylist, string userid, string servicecentercode)
        {
            Dictionary<string, string> equipmenttotalservicecenterList = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine +
                                    "servicecentercode:" + servicecentercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet datasetResult = TemplateData.GetEquipmentOffice(accesstoken, extendemployeeid, companylist, userid, servicecentercode);
                if (datasetResult != null)
                {
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        equipmenttotalservicecenterList = new Dictionary<string, string>();
                        foreach (DataRow dr in datasetResult.Tables[0].Rows)
                        {
                            // Skipping codes already present means a repeated EQOfficeCode keeps
                            // the description of its first row.
                            if (!((equipmenttotalservicecenterList as Dictionary<string, string>).ContainsKey(dr["EQOfficeCode"].ToString())))
                            {
                                equipmenttotalservicecenterList.Add(dr["EQOfficeCode"].ToString(), dr["EQOfficeDesc"].ToString());
                            }
                        }
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    // The exception record built here lists userid, extendemployeeid and
                    // companylist but not servicecentercode, unlike the start record above.
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return equipmenttotalservicecenterList;
        }

        /// <summary>
        /// Returns purposes keyed by PurposeID. When the unit's current equipment transaction maps
        /// to a purpose, that purpose is added first and blank-named purposes are left out;
        /// otherwise every purpose row is added as is. Returns null when the purpose master has no
        /// DataSet or no rows.
        /// </summary>
        public Dictionary<string, string> GetPurposeMaster(string accesstoken, string unitno, string dealercode, List<string> companylist, string userid)
        {
            Dictionary<string, string> purposeList = null;
            // Holds the reply from the equipment transaction service; it stays null when the call
            // fails.
            MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType responseObj = null;
            // Ends as a transaction code from the service, "NoTransaction", "UnitNotFound", or
            // null when the service call failed in another way; any non-null value is then looked
            // up in the purpose mapping.
            string originalTransaction = null;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            // Set to the PurposeID mapped to originalTransaction, or left null when there is no
            // mapping.
            string purposeId = null;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "dealercode:" + dealercode + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                // A null or empty unit number skips the service call and sets "UnitNotFound",
                // which can then be mapped like a real transaction code.
                if (unitno != null && unitno != "")
                {
                    string method = "";
                    
                    // A company-specific setting "INSPEquipmentTransaction_" plus the first
                    // company code is preferred. If it is absent, the generic
                    // "INSPEquipmentTransaction" setting must exist, since calling ToString on a
                    // missing setting throws and sends control to the outer handler.
                    if (System.Configuration.ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]] != null)
                    {
                        method = System.Configuration.ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]].ToString();
                    }
                    else
                    {
                        method = System.Configuration.ConfigurationManager.AppSettings["INSPEquipmentTransaction"].ToString();
                    }
                    
                    EquipmentTransaction data = new EquipmentTransaction();
                    try
                    {
                        // Only the first company in companylist is passed to the transaction
                        // service.
                        responseObj = data.GetEquipmentTransaction(unitno, companylist[0], method, userid);
                    }
                    catch (Exception ex)
                    {
                        // Only this exact message, which includes the unit number, is turned into
                        // "NoTransaction". Any other exception is caught and left as it is, so
                        // originalTransaction stays null and the plain, unordered purpose list is
                        // returned.
                        if (ex.Message.ToString() == "Unable to get the transaction type of the Unit " + unitno + ". Pls check the equipment and physical statuses.")
                        {
                            originalTransaction = "NoTransaction";
                        }
                    }
                    // The transaction is read only from the first DataArea entry; a reply with an
                    // empty DataArea leaves originalTransaction unchanged.
                    if (responseObj != null && responseObj.DataArea.Length != 0)
                    {
                        // A null or empty transaction value in the reply is treated the same as
                        // the "NoTransaction" exception above.
                        if (responseObj.DataArea[0].EquipmentTransaction != null && responseObj.DataArea[0].EquipmentTransaction != "")
                        {
                            originalTransaction = responseObj.DataArea[0].EquipmentTransaction;
                        }
                        else
                        {
                            originalTransaction = "NoTransaction";
                        }
                    }
                }
                else
                {
                    originalTransaction = "UnitNotFound";
                }
                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                // The purpose master is loaded in every case, including when the transaction
                // lookup failed, so a list is still returned then.
                DataSet purposeMaster = TemplateData.GetPurposeMaster(accesstoken, dealercode, companylist, userid);
                if (purposeMaster != null)
                {
                    if (purposeMaster.Tables[0].Rows.Count > 0)
                    {
                        // The dictionary is created only when the master has rows, which is what
                        // separates a null result from a filled one.
                        purposeList = new Dictionary<string, string>();
                        if (originalTransaction != null)
                        {
                            // The mapping table is fetched only when there is a transaction code
                            // to look up.
                            DataSet datasetResult = TemplateData.GeteXtendPurposeMapping(accesstoken, dealercode, companylist, userid);
                            if (datasetResult != null)
                            {
                                if (datasetResult.Tables[0].Rows.Count > 0)
                                {
                                    if (originalTransaction != null)
                                    {
                                        foreach (DataRow item in datasetResult.Tables[0].Rows)
                                        {
                                            // The loop does not stop at a match, so if several
                                            // mapping rows share the transaction code, the last
                                            // one's PurposeID is used.
                                            if (item["eXtendPurpose"].ToString() == originalTransaction)
                                            {
                                                purposeId = item["PurposeID"].ToString();
                                            } 
                                        }
                                    }
                                }
                            }
                        }

                        // Example: master rows (1,"A"), (2,""), (3,"B") with the transaction
                        // mapped to 3 gives 3 added first, then 1; row 2 is dropped because its
                        // Purpose is empty.
                        if (originalTransaction != null && purposeId != null)
                        {
                            foreach (DataRow dr in purposeMaster.Tables[0].Rows)
                            {
                                // PurposeIDs must be unique in the master table; Add throws on a
                                // repeated ID, and the exception is logged and rethrown by the
                                // outer handler.
                                if (dr["PurposeID"].ToString() == purposeId)
                                {
                                    purposeList.Add(dr["PurposeID"].ToString(), dr["Purpose"].ToString());
                                }
                            }
                            foreach (DataRow dr in purposeMaster.Tables[0].Rows)
                            {
                                // Leaving out the mapped ID keeps it from being added twice, and
                                // rows with an empty Purpose are dropped only in this mapped path.
                                if (dr["Purpose"].ToString() != "" && dr["PurposeID"].ToString() != purposeId)
                                {
                                    purposeList.Add(dr["PurposeID"].ToString(), dr["Purpose"].ToString());
                                }
                            }
                        }
                        else
                        {
                            // Without a mapped purpose, every master row is added in table order,
                            // including rows whose Purpose is empty.
                            foreach (DataRow dr in purposeMaster.Tables[0].Rows)
                            {
                                purposeList.Add(dr["PurposeID"].ToString(), dr["Purpose"].ToString());
                            }
                        }
                        
                        
                    }
                }

                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "dealercode:" + dealercode + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return purposeList;
        }        
        
        /// <summary>
        /// Returns the MODELCODE of the first row from GetUnitData for the unit, or an empty string
        /// when there is no DataSet or no rows.
        /// </summary>
        public string GetModel(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string unitdata = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                // The last argument is passed as an empty string. The model, serial number,
                // manufacturer and model year methods each make their own GetUnitData call, so a
                // caller needing all four fetches the unit data four times.
                DataSet datasetResult = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
                if (datasetResult != null)
                {
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is read, so if the unit data holds several rows the
                        // rest are ignored.
                        unitdata = datasetResult.Tables[0].Rows[0]["MODELCODE"].ToString();
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return unitdata;
        }
        /// <summary>
        /// Same flow as GetModel, but returns the SERIALNO column of the first unit data row, or an
        /// empty string when there is none.
        /// </summary>
        public string GetSerialNo(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string unitdata = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet datasetResult = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
                if (datasetResult != null)
                {
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        unitdata = datasetResult.Tables[0].Rows[0]["SERIALNO"].ToString();
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return unitdata;
        }
        /// <summary>
        /// Same flow as GetModel, but returns the MANUFACTURER column of the first unit data row,
        /// or an empty string when there is none.
        /// </summary>
        public string GetManufacturer(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string unitdata = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet datasetResult = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
                if (datasetResult != null)
                {
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        unitdata = datasetResult.Tables[0].Rows[0]["MANUFACTURER"].ToString();
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return unitdata;
        }
        /// <summary>
        /// Same flow as GetModel, but returns the MODELYEAR column as text, or an empty string when
        /// there are no rows.
        /// </summary>
        public string GetModelYear(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string unitdata = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string fwdParam = string.Empty;
            try
            {
                bool traceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceEnabled)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, fwdParam);
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet datasetResult = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
                if (datasetResult != null)
                {
                    if (datasetResult.Tables[0].Rows.Count > 0)
                    {
                        // The year is returned as whatever text the column's ToString gives, with
                        // no parsing to a number.
                        unitdata = datasetResult.Tables[0].Rows[0]["MODELYEAR"].ToString();
                    }
                }
                if (traceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }

            }
            catch (Exception ex)
            {
                if (fwdParam == string.Empty)
                {
                    fwdParam = "Parameters - accesstoken:***" + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, fwdParam, String.Empty, ex.Message
                    , ex.StackTrace);

                throw;
            }
            return unitdata;
        }
    }
}
