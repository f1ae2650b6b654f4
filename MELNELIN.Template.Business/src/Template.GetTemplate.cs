/*
 * Builds a TemplateObject that describes a form's sections and fields from template rows loaded by
 * the data layer, or hands off to GetFilledTemplate when a response line id other than "0" is
 * given. For the blank case it reads the unit's manufacturer prefix, loads the template rows, and
 * walks the header, body and footer sections in that order. Non-question rows become FieldInfo
 * entries, with options or preset values fetched from configured REST services. Question rows are
 * grouped into fields with answer lists and nested additional answers. Each section's textarea
 * fields are then moved to the end, and failures are logged and rethrown with a progress marker.
 */
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Template.Data;

using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using FieldInfo = MELNELIN.eInspection.Entities.FieldInfo;

namespace MELNELIN.Template.Business
{
    /// <summary>
    /// Class for GetTemplate Request
    /// </summary>
    public partial class Template
    {
        /// <summary>
        /// GetTemplate function
        /// Parameters - Access Token, UserId, ResponseLineID, TemplateType, Dealercode, UnitNo, ProductCategoryName, CompanyList, UserName, ClientTimezoneOffSet, refreshconfiguration
        /// extendemployeeid, customercode, isrentalcontract, rentalcontractno, rentalpositionno
        /// </summary>
        /// <returns></returns>
        public TemplateObject GetTemplate(string accesstoken, string userid, string responselineid, string templatetype, string dealercode, string unitno, string productcategoryname, List<string> companylist, string username, string clienttimezoneoffset, string refreshconfiguration, string extendemployeeid, string customercode, bool isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            // Starts as an empty object and is returned unchanged if the template query yields no
            // rows, so callers receive a TemplateObject with no TemplateInfo rather than null in
            // that case.
            var templateObject = new TemplateObject();
            var templaterawData = new DataSet();
            TemplateInfo templateinfo = new TemplateInfo();
            DataSet unitdatarawData = new DataSet();
            // Stays empty unless the unit lookup returns a first row whose MANUFACTURERPREFIX
            // column is present, and it is passed to the template query either way.
            var manufacturerPrefix = string.Empty;
            // Progress marker prefixed to the message of any rethrown exception. It moves from
            // "before" to the name of each non-question field being built, then to "beforesort"
            // and "sort-<FieldName>" during reordering, so the error text shows roughly where
            // processing stopped.
            var foundfieldtype = "before";
            // Label under which every log entry for this call is written: the class-level
            // className value joined with the running method's name, read by reflection.
            var dealerName = className + MethodBase.GetCurrentMethod().Name;
            // Filled only when tracing is on, and reused by the catch block so the parameter dump
            // is built at most once per call.
            var traceLog = string.Empty;
            var templateservicestatus = string.Empty;

            // Shared parameter bag for every data-source REST call made while building fields.
            // Keys are fixed and distinct, so Add never meets a duplicate. The company list is
            // stored as a JSON string and the rental flag as the literal "true" or "false". The
            // username and refreshconfiguration arguments are not included here.
            Dictionary<string, object> inputparams = new Dictionary<string, object>();
            inputparams.Add("accesstoken", accesstoken);
            inputparams.Add("companylist", JSONHelper.JsonSerializer(companylist));
            inputparams.Add("responselineid", responselineid);
            inputparams.Add("templatetype", templatetype);
            inputparams.Add("dealercode", dealercode);
            inputparams.Add("unitno", unitno);
            inputparams.Add("clienttimezone", clienttimezoneoffset);
            inputparams.Add("productcategoryname", productcategoryname);
            inputparams.Add("userid", userid);
            inputparams.Add("extendemployeeid", extendemployeeid);
            inputparams.Add("customercode", customercode);
            inputparams.Add("isrentalcontract", isrentalcontract ? "true" : "false");
            inputparams.Add("rentalcontractno", rentalcontractno);
            inputparams.Add("rentalpositionno", rentalpositionno);


            try
            {
                // Tracing needs both the global logging switch and a per-user check to be true;
                // the global switch is evaluated first, so the per-user lookup is skipped when
                // logging is off.
                var isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceLog)
                {
                    // The access token is masked as "***" in the dump. Only the first company in
                    // the list is written, so companylist must hold at least one entry whenever
                    // this line runs.
                    traceLog = "Parameters - accesstoken:***" + Environment.NewLine
                                        + "userid:" + userid + Environment.NewLine
                                        + "responselineid:" + responselineid + Environment.NewLine
                                        + "templatetype:" + templatetype + Environment.NewLine
                                        + "dealercode:" + dealercode + Environment.NewLine
                                        + "unitno:" + unitno + Environment.NewLine
                                        + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine
                                        + "productcategoryname:" + productcategoryname + Environment.NewLine
                                        + "username:" + username + Environment.NewLine
                                        + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine
                                        + "extendemployeeid:" + extendemployeeid + Environment.NewLine
                                        + "customercode:" + customercode + Environment.NewLine
                                        + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine
                                        + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                        + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                        + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    // Start marker paired with the end marker written after the main work; both
                    // are written only when tracing is enabled.
                    LogUtility.AddLogDetails(userid, dealerName, LoggingConstants.MSG_METHOD_START, traceLog);
                }

                // Only the exact string "0" builds the form from template definitions; any other
                // value, including null or an empty string, takes the GetFilledTemplate path in
                // the else branch.
                if (responselineid == "0")
                {
                    // The data-layer object is created on first use and kept on the instance, so
                    // later calls on the same Template reuse it.
                    if (TemplateData == null)
                    {
                        TemplateData = new MELNELIN.Template.Data.Template();
                    }
                    // Unit data is fetched first because its manufacturer prefix is one of the
                    // inputs that select which template rows come back.
                    unitdatarawData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid);
                    // A DBNull value passes the null check, and DBNull.Value.ToString() gives an
                    // empty string, so a missing prefix in the database ends up as "" after Trim.
                    if (unitdatarawData != null && unitdatarawData.Tables.Count > 0 && unitdatarawData.Tables[0].Rows.Count > 0 && unitdatarawData.Tables[0].Rows[0]["MANUFACTURERPREFIX"] != null)
                    {
                        manufacturerPrefix = unitdatarawData.Tables[0].Rows[0]["MANUFACTURERPREFIX"].ToString().Trim();
                    }
                    // Every row in the first table is one field or answer line of the template and
                    // repeats the form-level columns. All later steps read only Tables[0].
                    templaterawData = TemplateData.GetTemplate(templatetype, dealercode, productcategoryname, companylist, manufacturerPrefix, userid);


                    // With no table or no rows, the block is skipped and the empty templateObject
                    // from the start of the method is returned without error.
                    if (templaterawData != null && templaterawData.Tables.Count > 0 && templaterawData.Tables[0].Rows.Count > 0)
                    {
                        // Distinct on the anonymous type compares all four properties by value, so
                        // repeated form columns collapse to one entry per distinct form. The query
                        // is deferred and is re-run by each ToList call below.
                        var template = (from myRow in templaterawData.Tables[0].AsEnumerable()
                                        select new
                                        {
                                            FormId = myRow.Field<int>("FormId"),
                                            FormName = myRow.Field<string>("FormName"),
                                            TemplateFormID = myRow.Field<string>("FormShortName"),
                                            TemplateFormName = myRow.Field<string>("FormFullName")
                                        }).Distinct();

                        //1 template information
                        templateinfo.TemplateName = template.ToList()[0].FormName;
                        // The first distinct form supplies the template identity. If the rows
                        // carried more than one form, the others are ignored here, while their
                        // field rows are still read by the section queries.
                        templateinfo.TemplateID = template.ToList()[0].FormId;
                        templateinfo.TemplateFormID = template.ToList()[0].TemplateFormID;
                        templateinfo.TemplateFormName = template.ToList()[0].TemplateFormName;
                        // Sections are appended in header, body, footer order. A section with no
                        // rows of either kind is left out of the list entirely.
                        templateinfo.SectionInfo = new List<SectionInfo>();

                        // Section names from the rows are lowercased and trimmed before
                        // comparison, so "Header " or "BODY" still match these lowercase names.
                        var sectionlist = new List<string> { "header", "body", "footer" };

                        foreach (var sectionname in sectionlist)
                        {
                            // Selects every row of this section whose FieldType is not "question".
                            // Each becomes one flat FieldInfo below. DBNull in IsAlwaysExpanded,
                            // AllowComment and AllowPhoto reads as false, and DBNull in
                            // AnswerMasterID or QuestionMasterID reads as 0.
                            var sectionFieldTypedata = from dr in templaterawData.Tables[0].AsEnumerable()
                                                       where dr.Field<string>("SectionName").ToLower().Trim() == sectionname && dr.Field<string>("FieldType").ToLower().Trim() != "question"
                                                       select new
                                                       {
                                                           SectionName = dr.Field<string>("SectionName"),
                                                           SectionId = dr.Field<int>("SectionId"),
                                                           FieldId = dr.Field<int>("ID"),
                                                           FieldName = dr.Field<string>("FieldName"),
                                                           FieldType = dr.Field<string>("FieldType"),
                                                           QuestionCategoryName = dr.Field<string>("QuestionCategoryName"),
                                                           IsAlwaysExpanded = (dr["IsAlwaysExpanded"] != DBNull.Value && dr.Field<bool>("IsAlwaysExpanded")),
                                                           QuestionText = dr.Field<string>("QuestionText"),
                                                           AllowComment = (dr["AllowComment"] != DBNull.Value && dr.Field<bool>("AllowComment")),
                                                           AllowPhoto = (dr["AllowPhoto"] != DBNull.Value && dr.Field<bool>("AllowPhoto")),
                                                           MandateCommentOn = dr.Field<string>("MandateCommentOn"),
                                                           MandatePhotoOn = dr.Field<string>("MandatePhotoOn"),
                                                           MandateAnswerOn = dr.Field<string>("MandateAnswerOn"),
                                                           AnswerCategoryName = dr.Field<string>("AnswerCategoryName"),
                                                           AnswerCategoryMasterID = dr.Field<string>("AnswerCategoryMasterID"),
                                                           AnswerType = dr.Field<string>("AnswerType"),
                                                           AnswerText = dr.Field<string>("AnswerText"),
                                                           DataSource = dr.Field<string>("DataSource"),
                                                           IsMandatory = dr.Field<bool>("IsMandatory"),
                                                           IsReadonly = dr.Field<bool>("ReadOnly"),
                                                           IsPrint = dr.Field<bool>("IsPrint"),
                                                           ValidationType = dr.Field<string>("ValidationType"),
                                                           MapId = dr.Field<string>("MapId"),
                                                           AnswerMasterID = dr["AnswerMasterID"] == DBNull.Value ? 0 : dr.Field<int>("AnswerMasterID"),
                                                           QuestionMasterID = dr["QuestionMasterID"] == DBNull.Value ? 0 : dr.Field<int>("QuestionMasterID"),
                                                           ResponseHandler = dr.Field<string>("ResponseHandler"),
                                                           ColumnMapper = dr.Field<string>("ResponseLineColumnMapping")

                                                       };



                            // Question rows are picked by FieldName equal to "question", while the
                            // query above excludes rows by FieldType. This query also carries
                            // ChildAnswerText and ChildAnswerMasterID, where DBNull in
                            // ChildAnswerMasterID reads as 0, for nested radio-button answers.
                            var sectionFieldQuestionTypedata = from dr in templaterawData.Tables[0].AsEnumerable()
                                                               where dr.Field<string>("SectionName").ToLower().Trim() == sectionname && dr.Field<string>("FieldName").ToLower().Trim() == "question"
                                                               select new
                                                               {
                                                                   SectionName = dr.Field<string>("SectionName"),
                                                                   SectionId = dr.Field<int>("SectionId"),
                                                                   FieldId = dr.Field<int>("ID"),
                                                                   FieldName = dr.Field<string>("FieldName"),
                                                                   FieldType = dr.Field<string>("FieldType"),
                                                                   QuestionCategoryName = dr.Field<string>("QuestionCategoryName"),
                                                                   IsAlwaysExpanded = (dr["IsAlwaysExpanded"] != DBNull.Value && dr.Field<bool>("IsAlwaysExpanded")),
                                                                   QuestionText = dr.Field<string>("QuestionText"),
                                                                   AllowComment = (dr["AllowComment"] != DBNull.Value && dr.Field<bool>("AllowComment")),
                                                                   AllowPhoto = (dr["AllowPhoto"] != DBNull.Value && dr.Field<bool>("AllowPhoto")),
                                                                   MandateCommentOn = dr.Field<string>("MandateCommentOn"),
                                                                   MandatePhotoOn = dr.Field<string>("MandatePhotoOn"),
                                                                   MandateAnswerOn = dr.Field<string>("MandateAnswerOn"),
                                                                   AnswerCategoryName = dr.Field<string>("AnswerCategoryName"),
                                                                   AnswerCategoryMasterID = dr.Field<string>("AnswerCategoryMasterID"),
                                                                   AnswerType = dr.Field<string>("AnswerType"),
                                                                   AnswerText = dr.Field<string>("AnswerText"),
                                                                   DataSource = dr.Field<string>("DataSource"),
                                                                   IsMandatory = dr.Field<bool>("IsMandatory"),
                                                                   IsReadonly = dr.Field<bool>("ReadOnly"),
                                                                   IsPrint = dr.Field<bool>("IsPrint"),
                                                                   ValidationType = dr.Field<string>("ValidationType"),
                                                                   MapId = dr.Field<string>("MapId"),
                                                                   AnswerMasterID = dr["AnswerMasterID"] == DBNull.Value ? 0 : dr.Field<int>("AnswerMasterID"),
                                                                   ChildAnswerText = dr.Field<string>("ChildAnswerText"),
                                                                   ChildAnswerMasterID = dr["ChildAnswerMasterID"] == DBNull.Value ? 0 : dr.Field<int>("ChildAnswerMasterID"),
                                                                   QuestionMasterID = dr["QuestionMasterID"] == DBNull.Value ? 0 : dr.Field<int>("QuestionMasterID"),
                                                                   ResponseHandler = dr.Field<string>("ResponseHandler"),
                                                               };

                            // Rows of one question share QuestionText and QuestionCategoryName.
                            // For example, three answer rows for "Tyre condition" in category
                            // "Wheels" form a single group whose values list holds those three
                            // rows in table order.
                            var sectionquestionlist = sectionFieldQuestionTypedata.AsEnumerable().ToList().GroupBy(r => new { r.QuestionText, r.QuestionCategoryName })
                                                                                                 .Where(gr => gr.Count() >= 1)
                                                                                                 .Select(g => new { values = g.ToList(), Key = g.Key }); // grouping for questiontype components




                            // A section is emitted when it has either plain fields or question
                            // groups. Each ToList call re-runs the deferred query over the table.
                            if ((sectionFieldTypedata != null && sectionFieldTypedata.ToList().Count > 0) || (sectionquestionlist != null && sectionquestionlist.ToList().Count > 0))
                            {
                                //1.1 Section = header
                                SectionInfo sectionInfoElement = new SectionInfo();
                                // Plain field rows take priority for the section's name and id.
                                // The first row of the first question group is used only when the
                                // section has nothing but questions.
                                if (sectionFieldTypedata != null && sectionFieldTypedata.ToList().Count > 0)
                                {
                                    sectionInfoElement.SectionName = sectionFieldTypedata.ToList()[0].SectionName;
                                    sectionInfoElement.SectionId = sectionFieldTypedata.ToList()[0].SectionId;
                                }
                                else
                                {
                                    sectionInfoElement.SectionName = sectionquestionlist.ToList()[0].values[0].SectionName;
                                    sectionInfoElement.SectionId = sectionquestionlist.ToList()[0].values[0].SectionId;
                                }

                                sectionInfoElement.FieldInfo = new List<FieldInfo>();
                                if (sectionFieldTypedata != null && sectionFieldTypedata.ToList().Count > 0)
                                {
                                    // Each non-question row becomes exactly one FieldInfo, added
                                    // in table order. The marker below records the field name so a
                                    // failure inside a REST call or parse names the field.
                                    foreach (var header in sectionFieldTypedata)
                                    {
                                        FieldInfo fieldInfoElement = new FieldInfo();
                                        fieldInfoElement.FieldId = Convert.ToString(header.FieldId);
                                        foundfieldtype = header.FieldName;
                                        fieldInfoElement.FieldName = header.FieldName;
                                        fieldInfoElement.FieldType = header.FieldType;
                                        // AnswerText is always a non-null list for these fields,
                                        // even when nothing is added to it.
                                        fieldInfoElement.AnswerText = new List<DataItem>();

                                        if (header.FieldType.ToLower().Trim() == "question")
                                        {
                                            fieldInfoElement.QuestionCategory = header.QuestionCategoryName;
                                            fieldInfoElement.IsAlwaysExpanded = header.IsAlwaysExpanded;
                                            fieldInfoElement.QuestionText = header.QuestionText;
                                            fieldInfoElement.AnswerCategory = header.AnswerCategoryName;
                                            fieldInfoElement.AnswerCategoryMasterID = Convert.ToString(header.AnswerCategoryMasterID);
                                            fieldInfoElement.AnswerType = header.AnswerType;
                                            DataItem answers = new DataItem();
                                            answers.Key = header.AnswerMasterID.ToString();
                                            answers.Value = header.AnswerText.ToString();
                                            fieldInfoElement.AnswerText.Add(answers);
                                            fieldInfoElement.AnswerMasterID = header.AnswerMasterID;
                                            fieldInfoElement.QuestionMasterID = header.QuestionMasterID;
                                        }

                                        fieldInfoElement.AllowComment = header.AllowComment;
                                        fieldInfoElement.AllowPhoto = header.AllowPhoto;
                                        // Comma lists are split without trimming: "Yes,No" gives
                                        // ["Yes","No"], "Yes, No" gives ["Yes"," No"], and a null
                                        // or whitespace value gives null rather than an empty
                                        // list.
                                        fieldInfoElement.MandateCommentOn =
                                            !string.IsNullOrWhiteSpace(header.MandateCommentOn) ? header.MandateCommentOn.Split(',').ToList() : null;
                                        fieldInfoElement.MandatePhotoOn =
                                            !string.IsNullOrWhiteSpace(header.MandatePhotoOn) ? header.MandatePhotoOn.Split(',').ToList() : null;
                                        fieldInfoElement.MandateAnswerOn =
                                            !string.IsNullOrWhiteSpace(header.MandateAnswerOn) ? header.MandateAnswerOn.Split(',').ToList() : null;
                                        fieldInfoElement.DataSource = header.DataSource;
                                        fieldInfoElement.IsMandatory = header.IsMandatory;
                                        fieldInfoElement.IsReadonly = header.IsReadonly;
                                        fieldInfoElement.IsPrint = header.IsPrint;
                                        fieldInfoElement.ValidationType = header.ValidationType;
                                        fieldInfoElement.MapId = header.MapId;
                                        // Per-field holders for a fetched option list and for
                                        // preset values. They are declared inside the loop so
                                        // values never carry over from one field to the next.
                                        List<DataItem> dataitems = new List<DataItem>();
                                        List<DataItemlist> dataitemlist = new List<DataItemlist>();
                                        var output = string.Empty;
                                        var listoutput = new List<string>();
                                        var stringoutput = string.Empty;


                                        // Only fields with a non-empty DataSource trigger a REST
                                        // call; others go straight to the option assignment with
                                        // Options and SelectedOption left null.
                                        if (fieldInfoElement.DataSource != null && fieldInfoElement.DataSource != "")
                                        {
                                            //logic to handle datasource with fielddata/fieldtype/bindsource
                                            var datasource = string.Empty;
                                            // For a path such as "fielddata/unitno", the text
                                            // before the first slash, "fielddata", picks the
                                            // parameters and the switch case. Any other value,
                                            // such as "unit/configuration", is used whole.
                                            if (fieldInfoElement.DataSource.Contains("fielddata/"))
                                            {
                                                datasource = fieldInfoElement.DataSource.Split('/').ToList()[0];
                                            }
                                            else
                                            {
                                                datasource = fieldInfoElement.DataSource;
                                            }

                                            // Parameters for the call are picked from the shared
                                            // inputparams by the reduced data-source name and sent
                                            // as a JSON object body.
                                            var stringbody = JSONHelper.DictionaryToJson(GetInputParametersForData(inputparams, datasource, userid));

                                            string requesturl = "";
                                            // Attachment-list fields go to the URL stored under
                                            // the EquipmentService app setting. Every other field
                                            // type uses the TemplateService setting. Both are read
                                            // from configuration on each call.
                                            if (fieldInfoElement.FieldType.ToLower().Trim() == "attachmentlist")
                                            {
                                                requesturl = ConfigurationManager.AppSettings["EquipmentService"];
                                            }
                                            else
                                            {
                                                requesturl = ConfigurationManager.AppSettings["TemplateService"];
                                            }


                                            // The full, unreduced DataSource string is passed to
                                            // the client, so "fielddata/unitno" still reaches the
                                            // service with its suffix even though only "fielddata"
                                            // chose the parameters and the parse case.
                                            var restclient = new RestClient(requesturl, HttpVerb.POST, stringbody, fieldInfoElement.DataSource);
                                            var response = restclient.MakeRequest();

                                            // An empty response nulls the option list, so Options
                                            // stays null below. It does not clear listoutput,
                                            // which is still empty at this point.
                                            if (response == "")
                                            {
                                                dataitems = null;
                                            }
                                            else
                                            {
                                                // The reduced name decides how the response is read.
                                                // A name that matches no case leaves the response
                                                // unused, and the field keeps null Options and
                                                // SelectedOption.
                                                switch (datasource)
                                                {

                                                    case "servicecenter":
                                                    case "purpose":
                                                    case "extendemployee":
                                                        // These sources return a key/value list that becomes
                                                        // the field's selectable Options.
                                                        dataitems = JSONHelper.JsonDeserialize<List<DataItem>>(response);
                                                        break;
                                                    case "rentalservicecenters":
                                                        // Each centre's Value is a list of strings folded
                                                        // into one display string. For example,
                                                        // ["North","Dallas","TX"] becomes "North
                                                        // extradata:Dallas extradata:TX". Items are added to
                                                        // the list created at the top of this field's loop.
                                                        var rescenter = JSONHelper.JsonDeserialize<List<DataItemlist>>(response);
                                                        foreach (var center in rescenter)
                                                        {
                                                            DataItem di = new DataItem();
                                                            di.Key = center.Key;
                                                            di.Value = center.Value.Aggregate((current, next) => current + " extradata:" + next);
                                                            dataitems.Add(di);
                                                        }

                                                        break;

                                                    case "model":
                                                    case "unitno":
                                                    case "serialno":
                                                    case "manufacturer":
                                                    case "oldunitno":
                                                    case "modelyear":
                                                    case "date":
                                                    case "hourmeter":
                                                    case "stockstatus":
                                                    case "location":
                                                    case "rfidnumber":
                                                    case "productcategory":
                                                    case "customername":
                                                    case "customeraddress":
                                                    case "partsrep":
                                                    case "servicerep":
                                                    case "rentalcontractno":
                                                    case "customerphone":
                                                    case "receivedfrom":
                                                    case "departmentdescription":
                                                    case "shipto":
                                                    case "unitdesc":
                                                    case "city":
                                                    case "state":
                                                    case "fromcompany":
                                                    case "tocompany":
                                                    case "carrier":
                                                    case "fromcity":
                                                    case "fromstate":
                                                    case "fromzip":
                                                    case "fromaddress":
                                                    case "tocity":
                                                    case "tostate":
                                                    case "tozip":
                                                    case "toaddress":
                                                    case "customerunitno":
                                                    case "fielddata":
                                                        // These sources return one JSON string that is
                                                        // wrapped in a single-entry list and later stored as
                                                        // the field's preselected value in SelectedOption.
                                                        output = JSONHelper.JsonDeserialize<String>(response);
                                                        listoutput.Add(output);
                                                        break;
                                                    // The raw response text is stored without JSON
                                                    // parsing as the field's UDSelectedOption. A null
                                                    // response leaves it null.
                                                    case "unit/configuration":
                                                        if (response != null && response != "")
                                                        {
                                                            fieldInfoElement.UDSelectedOption = response;
                                                        }
                                                        else
                                                        {
                                                            fieldInfoElement.UDSelectedOption = null;
                                                        }
                                                        break;
                                                    // Same handling as unit/configuration: the raw
                                                    // response becomes UDSelectedOption, and a null
                                                    // response leaves it null.
                                                    case "meterreading":
                                                        if (response != null && response != "")
                                                        {
                                                            fieldInfoElement.UDSelectedOption = response;
                                                        }
                                                        else
                                                        {
                                                            fieldInfoElement.UDSelectedOption = null;
                                                        }
                                                        break;
                                                }

                                            }

                                        }

                                        // Both outputs start as null and are set only when the
                                        // fetch produced at least one item, so an empty list is
                                        // never sent to the client.
                                        fieldInfoElement.SelectedOption = null;
                                        // ResponseHandler travels on as SelectedOptionType, and
                                        // the ResponseLineColumnMapping column becomes
                                        // ColumnMapper. Only non-question fields carry
                                        // ColumnMapper.
                                        fieldInfoElement.SelectedOptionType = header.ResponseHandler;
                                        fieldInfoElement.ColumnMapper = header.ColumnMapper;
                                        fieldInfoElement.Options = null;
                                        if (dataitems != null && dataitems.Count > 0)
                                        {
                                            fieldInfoElement.Options = dataitems;
                                        }
                                        if (listoutput != null && listoutput.Count > 0)
                                        {
                                            fieldInfoElement.SelectedOption = listoutput;
                                        }

                                        // Plain fields are added before any question fields of the
                                        // same section, in table row order.
                                        sectionInfoElement.FieldInfo.Add(fieldInfoElement);
                                    }
                                }



                                //logic to handle multiple answer of same question
                                if (sectionquestionlist != null && sectionquestionlist.ToList().Count > 0)
                                {
                                    // Each group is one question. Only groups whose first row has
                                    // FieldType "question" are turned into fields; other groups
                                    // add nothing.
                                    foreach (var gr in sectionquestionlist)
                                    {
                                        if (gr.values[0].FieldType.ToLower().Trim() == "question")
                                        {
                                            // Splits one question's rows into sub-groups by
                                            // QuestionMasterID, FieldId and AnswerType. A question
                                            // whose rows share all three has one sub-group; rows
                                            // that differ in any of them give several sub-groups,
                                            // handled below as a composite field.
                                            var sectionquestionlistgroupby = gr.values.AsEnumerable().GroupBy(r => new { r.QuestionMasterID, r.FieldId, r.AnswerType })
                                                                                                     .Select(g => new { values = g.ToList(), Key = g.Key }).ToList();


                                            // With more than one sub-group, a single parent
                                            // FieldInfo holds every sub-group as entries in
                                            // AdditionalAnswers. A single sub-group is handled by
                                            // the radiobutton and textbox branches further down.
                                            if (sectionquestionlistgroupby.ToList().Count > 1)
                                            {
                                                // The parent starts with only FieldType set. Its
                                                // other properties are filled from sub-groups that
                                                // have more than one row, so when several such
                                                // sub-groups exist the last one processed decides
                                                // them.
                                                FieldInfo fieldInfoElement = new FieldInfo();
                                                fieldInfoElement.FieldType = gr.values[0].FieldType;
                                                List<FieldInfo> additionalanswerslist =
       new List<FieldInfo>();
                                                // Declared outside the sub-group loop, so once any
                                                // radio-button answer with a child answer is seen,
                                                // the flag stays true for the rest of this question.
                                                bool childrenavailable = false;

                                                foreach (var groupbydata in sectionquestionlistgroupby)
                                                {
                                                    // Multi-row sub-groups describe the parent question
                                                    // and add their answer entries. Single-row
                                                    // sub-groups go to the else branch and add one extra
                                                    // entry each.
                                                    if (groupbydata.values.Count > 1)
                                                    {
                                                        // Composite ids join FieldId, QuestionMasterID and
                                                        // AnswerMasterID with underscores. For example,
                                                        // FieldId 12, QuestionMasterID 340 and
                                                        // AnswerMasterID 7 give "12_340_7".
                                                        fieldInfoElement.FieldId =
                                                       Convert.ToString(groupbydata.values[0].FieldId)
                                                       + "_" + Convert.ToString(groupbydata.values[0].QuestionMasterID)
                                                       + "_" + Convert.ToString(groupbydata.values[0].AnswerMasterID);
                                                        fieldInfoElement.FieldName = groupbydata.values[0].FieldName;
                                                        fieldInfoElement.FieldType = groupbydata.values[0].FieldType;
                                                        fieldInfoElement.AnswerText = new List<DataItem>();
                                                        fieldInfoElement.QuestionCategory = groupbydata.values[0].QuestionCategoryName;
                                                        fieldInfoElement.IsAlwaysExpanded = groupbydata.values[0].IsAlwaysExpanded;
                                                        fieldInfoElement.QuestionText = groupbydata.values[0].QuestionText;
                                                        fieldInfoElement.AnswerCategory = groupbydata.values[0].AnswerCategoryName;
                                                        fieldInfoElement.AnswerCategoryMasterID = Convert.ToString(groupbydata.values[0].AnswerCategoryMasterID);
                                                        fieldInfoElement.AnswerType = groupbydata.values[0].AnswerType;

                                                        // Every row in the sub-group contributes one answer,
                                                        // keyed by its AnswerMasterID as text, in row order.
                                                        foreach (var answers in groupbydata.values)
                                                        {
                                                            DataItem answerinfo = new DataItem();

                                                            answerinfo.Key = answers.AnswerMasterID.ToString();
                                                            answerinfo.Value = answers.AnswerText;
                                                            fieldInfoElement.AnswerText.Add(answerinfo);
                                                        }

                                                        fieldInfoElement.AllowComment = groupbydata.values[0].AllowComment;
                                                        fieldInfoElement.AllowPhoto = groupbydata.values[0].AllowPhoto;
                                                        fieldInfoElement.MandateCommentOn = !string.IsNullOrWhiteSpace(groupbydata.values[0].MandateCommentOn) ? groupbydata.values[0].MandateCommentOn.Split(',').ToList() : null;
                                                        fieldInfoElement.MandatePhotoOn = !string.IsNullOrWhiteSpace(groupbydata.values[0].MandatePhotoOn) ? groupbydata.values[0].MandatePhotoOn.Split(',').ToList() : null;
                                                        fieldInfoElement.MandateAnswerOn = !string.IsNullOrWhiteSpace(groupbydata.values[0].MandateAnswerOn) ? groupbydata.values[0].MandateAnswerOn.Split(',').ToList() : null;
                                                        fieldInfoElement.AnswerMasterID = groupbydata.values[0].AnswerMasterID;
                                                        fieldInfoElement.QuestionMasterID = groupbydata.values[0].QuestionMasterID;
                                                        fieldInfoElement.DataSource = groupbydata.values[0].DataSource;
                                                        fieldInfoElement.IsMandatory = groupbydata.values[0].IsMandatory;
                                                        fieldInfoElement.IsReadonly = groupbydata.values[0].IsReadonly;
                                                        fieldInfoElement.IsPrint = groupbydata.values[0].IsPrint;
                                                        fieldInfoElement.ValidationType = groupbydata.values[0].ValidationType;
                                                        fieldInfoElement.MapId = groupbydata.values[0].MapId;
                                                        fieldInfoElement.SelectedOptionType = groupbydata.values[0].ResponseHandler;
                                                        fieldInfoElement.SelectedOption = null;
                                                        fieldInfoElement.Options = null;
                                                        // Parent fields built from multiple sub-groups are
                                                        // marked as not basic answers; other field-building
                                                        // paths here leave IsBasicAnswer unset.
                                                        fieldInfoElement.IsBasicAnswer = false;

                                                        // Radio-button sub-groups add one child entry
                                                        // holding all their answers. Textbox sub-groups add
                                                        // one child per row. Other answer types add no child
                                                        // here.
                                                        if (groupbydata.Key.AnswerType.ToLower().Trim() == "radiobutton")
                                                        {
                                                            //handle for children requirements
                                                            FieldInfo childrenInfoElement = new FieldInfo();
                                                            childrenInfoElement.FieldId =
     Convert.ToString(groupbydata.values[0].FieldId)
     + "_" + Convert.ToString(groupbydata.values[0].QuestionMasterID)
     + "_" + Convert.ToString(groupbydata.values[0].AnswerMasterID); ;
                                                            childrenInfoElement.AnswerType = groupbydata.values[0].AnswerType;
                                                            childrenInfoElement.AnswerText = new List<DataItem>();
                                                            foreach (var answers in groupbydata.values)
                                                            {
                                                                DataItem answerinfo = new DataItem();
                                                                // An answer is replaced by its child answer only
                                                                // when the child id is non-zero and the child text
                                                                // is not null. Otherwise the row's own
                                                                // AnswerMasterID and AnswerText are used.
                                                                if (answers.ChildAnswerMasterID != 0 &&
                                                                    answers.ChildAnswerText != null)
                                                                {
                                                                    childrenavailable = true;
                                                                    answerinfo.Key = answers.ChildAnswerMasterID.ToString();
                                                                    answerinfo.Value = answers.ChildAnswerText;
                                                                }
                                                                else
                                                                {
                                                                    answerinfo.Key = answers.AnswerMasterID.ToString();
                                                                    answerinfo.Value = answers.AnswerText;
                                                                }

                                                                childrenInfoElement.AnswerText.Add(answerinfo);
                                                            }

                                                            childrenInfoElement.SelectedOption = null;
                                                            // When child answers exist, the child's question
                                                            // text is the first row's answer text. Otherwise it
                                                            // is "&nbsp;", the HTML non-breaking space entity,
                                                            // so the label renders blank but present.
                                                            if (childrenavailable)
                                                            {
                                                                childrenInfoElement.QuestionText = groupbydata.values[0].AnswerText;
                                                            }
                                                            else
                                                            {
                                                                childrenInfoElement.QuestionText = "&nbsp;";
                                                            }

                                                            additionalanswerslist.Add
                                                           (childrenInfoElement);
                                                        }
                                                        else if (groupbydata.Key.AnswerType.ToLower().Trim() == "textbox")
                                                        {
                                                            // Each textbox row becomes its own child entry with
                                                            // a single answer and the row's question text,
                                                            // identified by that row's underscore-joined id.
                                                            foreach (var answers in groupbydata.values)
                                                            {
                                                                FieldInfo childrenInfoElement = new FieldInfo();

                                                                childrenInfoElement.FieldId = Convert.ToString(answers.FieldId) + "_" + Convert.ToString(answers.QuestionMasterID) + "_" + Convert.ToString(answers.AnswerMasterID);
                                                                childrenInfoElement.AnswerType = answers.AnswerType;

                                                                childrenInfoElement.AnswerText = new List<DataItem>();
                                                                DataItem answerinfo = new DataItem();

                                                                answerinfo.Key = answers.AnswerMasterID.ToString();
                                                                answerinfo.Value = answers.AnswerText;
                                                                childrenInfoElement.AnswerText.Add(answerinfo);

                                                                childrenInfoElement.SelectedOption = null;
                                                                childrenInfoElement.QuestionText = answers.QuestionText;
                                                                additionalanswerslist.Add(childrenInfoElement);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A single-row sub-group adds one entry. It is
                                                        // filled only for textbox answers. For any other
                                                        // answer type the entry is added with no properties
                                                        // set, keeping one entry per sub-group.
                                                        FieldInfo fieldInfoElement1 = new FieldInfo();

                                                        if (groupbydata.Key.AnswerType.ToLower().Trim() == "textbox")
                                                        {
                                                            fieldInfoElement1.FieldId = Convert.ToString(groupbydata.values[0].FieldId) + "_" + Convert.ToString(groupbydata.values[0].QuestionMasterID) + "_" + Convert.ToString(groupbydata.values[0].AnswerMasterID);
                                                            fieldInfoElement1.AnswerType = groupbydata.values[0].AnswerType;

                                                            fieldInfoElement1.AnswerText = new List<DataItem>();
                                                            DataItem answerinfo = new DataItem();

                                                            answerinfo.Key = groupbydata.values[0].AnswerMasterID.ToString();
                                                            answerinfo.Value = groupbydata.values[0].AnswerText;
                                                            fieldInfoElement1.AnswerText.Add(answerinfo);

                                                            fieldInfoElement1.SelectedOption = null;
                                                            fieldInfoElement1.QuestionText = groupbydata.values[0].QuestionText;
                                                        }

                                                        additionalanswerslist.Add(fieldInfoElement1);
                                                    }

                                                }

                                                // The parent and its additional answers are added
                                                // once per question, after all sub-groups are
                                                // processed.
                                                fieldInfoElement.AdditionalAnswers = additionalanswerslist;
                                                sectionInfoElement.FieldInfo.Add(fieldInfoElement);
                                            }
                                            else if (gr.values[0].AnswerType.ToLower().Trim() == "radiobutton")
                                            {
                                                FieldInfo fieldInfoElement = new FieldInfo();
                                                // A single radio-button sub-group becomes one field
                                                // with one AnswerText item per row. Its id uses the
                                                // first row's AnswerMasterID, so it matches the id a
                                                // multi-row sub-group would get.
                                                fieldInfoElement.FieldId = Convert.ToString(gr.values[0].FieldId) + "_" + Convert.ToString(gr.values[0].QuestionMasterID) + "_" + Convert.ToString(gr.values[0].AnswerMasterID);

                                                fieldInfoElement.FieldName = gr.values[0].FieldName;
                                                fieldInfoElement.FieldType = gr.values[0].FieldType;
                                                fieldInfoElement.AnswerText = new List<DataItem>();
                                                fieldInfoElement.QuestionCategory = gr.values[0].QuestionCategoryName;
                                                fieldInfoElement.IsAlwaysExpanded = gr.values[0].IsAlwaysExpanded;
                                                fieldInfoElement.QuestionText = gr.values[0].QuestionText;
                                                fieldInfoElement.AnswerCategory = gr.values[0].AnswerCategoryName;
                                                fieldInfoElement.AnswerCategoryMasterID = Convert.ToString(gr.values[0].AnswerCategoryMasterID);
                                                fieldInfoElement.AnswerType = gr.values[0].AnswerType;

                                                // Answer items follow row order, which becomes the
                                                // order of the choices for this field.
                                                foreach (var answers in gr.values)
                                                {
                                                    DataItem answerinfo = new DataItem();

                                                    answerinfo.Key = answers.AnswerMasterID.ToString();
                                                    answerinfo.Value = answers.AnswerText;
                                                    fieldInfoElement.AnswerText.Add(answerinfo);
                                                }

                                                fieldInfoElement.AllowComment = gr.values[0].AllowComment;
                                                fieldInfoElement.AllowPhoto = gr.values[0].AllowPhoto;
                                                fieldInfoElement.MandateCommentOn = !string.IsNullOrWhiteSpace(gr.values[0].MandateCommentOn) ? gr.values[0].MandateCommentOn.Split(',').ToList() : null;
                                                fieldInfoElement.MandatePhotoOn = !string.IsNullOrWhiteSpace(gr.values[0].MandatePhotoOn) ? gr.values[0].MandatePhotoOn.Split(',').ToList() : null;
                                                fieldInfoElement.MandateAnswerOn = !string.IsNullOrWhiteSpace(gr.values[0].MandateAnswerOn) ? gr.values[0].MandateAnswerOn.Split(',').ToList() : null;
                                                fieldInfoElement.AnswerMasterID = gr.values[0].AnswerMasterID;
                                                fieldInfoElement.QuestionMasterID = gr.values[0].QuestionMasterID;

                                                fieldInfoElement.DataSource = gr.values[0].DataSource;
                                                fieldInfoElement.IsMandatory = gr.values[0].IsMandatory;
                                                fieldInfoElement.IsReadonly = gr.values[0].IsReadonly;
                                                fieldInfoElement.IsPrint = gr.values[0].IsPrint;
                                                fieldInfoElement.ValidationType = gr.values[0].ValidationType;

                                                fieldInfoElement.MapId = gr.values[0].MapId;

                                                fieldInfoElement.SelectedOptionType = gr.values[0].ResponseHandler;
                                                fieldInfoElement.SelectedOption = null;
                                                fieldInfoElement.Options = null;

                                                // Question fields are appended after the section's
                                                // plain fields. The textarea sort below can still
                                                // move them.
                                                sectionInfoElement.FieldInfo.Add(fieldInfoElement);

                                            }
                                            else if (gr.values[0].AnswerType.ToLower().Trim() == "textbox")
                                            {
                                                // A single textbox sub-group yields one separate
                                                // field per row. For example, three rows give three
                                                // fields whose ids differ only in the AnswerMasterID
                                                // part.
                                                foreach (var answers in gr.values)
                                                {
                                                    FieldInfo fieldInfoElement = new FieldInfo();
                                                    fieldInfoElement.FieldId = Convert.ToString(answers.FieldId) + "_" + Convert.ToString(answers.QuestionMasterID) + "_" + Convert.ToString(answers.AnswerMasterID);
                                                    fieldInfoElement.FieldName = answers.FieldName;
                                                    fieldInfoElement.FieldType = answers.FieldType;

                                                    fieldInfoElement.AnswerText = new List<DataItem>();
                                                    fieldInfoElement.QuestionCategory = answers.QuestionCategoryName;
                                                    fieldInfoElement.IsAlwaysExpanded = answers.IsAlwaysExpanded;
                                                    fieldInfoElement.QuestionText = answers.QuestionText;
                                                    fieldInfoElement.AnswerCategory = answers.AnswerCategoryName;
                                                    fieldInfoElement.AnswerCategoryMasterID = Convert.ToString(answers.AnswerCategoryMasterID);
                                                    fieldInfoElement.AnswerType = answers.AnswerType;

                                                    DataItem answerinfo = new DataItem();
                                                    answerinfo.Key = answers.AnswerMasterID.ToString();
                                                    answerinfo.Value = answers.AnswerText;
                                                    fieldInfoElement.AnswerText.Add(answerinfo);

                                                    fieldInfoElement.AllowComment = answers.AllowComment;
                                                    fieldInfoElement.AllowPhoto = answers.AllowPhoto;
                                                    fieldInfoElement.MandateCommentOn = !string.IsNullOrWhiteSpace(answers.MandateCommentOn) ? answers.MandateCommentOn.Split(',').ToList() : null;
                                                    fieldInfoElement.MandatePhotoOn = !string.IsNullOrWhiteSpace(answers.MandatePhotoOn) ? answers.MandatePhotoOn.Split(',').ToList() : null;
                                                    fieldInfoElement.MandateAnswerOn = !string.IsNullOrWhiteSpace(answers.MandateAnswerOn) ? answers.MandateAnswerOn.Split(',').ToList() : null;
                                                    fieldInfoElement.AnswerMasterID = answers.AnswerMasterID;
                                                    fieldInfoElement.QuestionMasterID = answers.QuestionMasterID;
                                                    fieldInfoElement.DataSource = answers.DataSource;
                                                    fieldInfoElement.IsMandatory = answers.IsMandatory;
                                                    fieldInfoElement.IsReadonly = answers.IsReadonly;
                                                    fieldInfoElement.IsPrint = answers.IsPrint;
                                                    fieldInfoElement.ValidationType = answers.ValidationType;

                                                    fieldInfoElement.MapId = answers.MapId;
                                                    fieldInfoElement.SelectedOptionType = answers.ResponseHandler;
                                                    fieldInfoElement.SelectedOption = null;
                                                    fieldInfoElement.Options = null;

                                                    sectionInfoElement.FieldInfo.Add(fieldInfoElement);
                                                }
                                            }


                                        }
                                    }
                                }
                                // The section is added even when its question groups produced no
                                // fields, because the check at the top only required rows to
                                // exist.
                                templateinfo.SectionInfo.Add(sectionInfoElement);

                            }
                        }

                        // The HTML template is always sent as an empty string from this path.
                        string htmltemplate = string.Empty;

                        templateObject.TemplateInfo = templateinfo;
                        templateObject.HTMLTemplate = htmltemplate;
                        // Submission restriction is always false for templates built from
                        // definitions.
                        templateObject.IsActivitySubmissionRestricted = false;

                        // The sorted copy is built in a separate structure and then swapped in, so
                        // the lists being iterated are not changed during the loops.
                        TemplateInfo sortedTempTemplateInfo = new TemplateInfo();
                        sortedTempTemplateInfo.SectionInfo = new List<SectionInfo>();

                        // Marker for errors during reordering: a failure before any field is
                        // visited reports "beforesort", and one while visiting a field reports
                        // "sort-" plus its name.
                        foundfieldtype = "beforesort";
                        // Logic to sort the FieldInfo in TemplateObject based on Custom Sort order ( Textarea should be last in the Json object )
                        foreach (var sectionTemplateObject in templateObject.TemplateInfo.SectionInfo)
                        {
                            // Each section keeps its id and name but gets a new field list filled
                            // in two passes.
                            SectionInfo temporarySectionObject = new SectionInfo();
                            temporarySectionObject.FieldInfo = new List<FieldInfo>();
                            temporarySectionObject.SectionId = sectionTemplateObject.SectionId;
                            temporarySectionObject.SectionName = sectionTemplateObject.SectionName;
                            foreach (var sectionFieldTempObjInfo in
                                sectionTemplateObject.FieldInfo)
                            {
                                foundfieldtype = "sort-" + sectionFieldTempObjInfo.FieldName;
                                // The first pass copies every field whose type is not textarea,
                                // case-insensitively. For example, fields [Text, Textarea A,
                                // Dropdown, Textarea B] come out as [Text, Dropdown].
                                if (sectionFieldTempObjInfo.FieldType.ToString().ToLower() !=
                                "textarea")
                                {
                                    temporarySectionObject.FieldInfo.Add(sectionFieldTempObjInfo);
                                }
                            }

                            foreach (var sectionFieldTempObjInfo in
                                sectionTemplateObject.FieldInfo)
                            {
                                foundfieldtype = "sort-" + sectionFieldTempObjInfo.FieldName;
                                // The second pass appends the textarea fields in their original
                                // order, finishing the example as [Text, Dropdown, Textarea A,
                                // Textarea B]. It is a stable partition, not a full sort.
                                if (sectionFieldTempObjInfo.FieldType.ToString().ToLower() ==
                                "textarea")
                                {
                                    temporarySectionObject.FieldInfo.Add(sectionFieldTempObjInfo);
                                }
                            }
                            sortedTempTemplateInfo.SectionInfo.Add(temporarySectionObject);
                        }
                        // Replaces the section list in place; the TemplateInfo object itself, with
                        // its name and ids, stays the same.
                        templateObject.TemplateInfo.SectionInfo = sortedTempTemplateInfo.SectionInfo;
                    }
                }
                else
                {
                    // Non-"0" response lines are loaded by GetFilledTemplate, which receives the
                    // username and refreshconfiguration but not the extend employee, rental
                    // contract or rental position arguments.
                    templateObject = GetFilledTemplate(accesstoken, responselineid, productcategoryname, companylist, username,
                    dealercode, templatetype, unitno, clienttimezoneoffset, userid, refreshconfiguration, customercode);
                }

                if (isTraceLog)
                {
                    // The end marker is written only after the work succeeds; a failure skips it
                    // and writes an exception entry instead.
                    LogUtility.AddLogDetails(userid, dealerName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                //exception message
                if (traceLog == string.Empty)
                {
                    // When tracing was off, the parameter dump is built here so the exception log
                    // still records the inputs. It reads the first company again, so an empty
                    // companylist would throw inside this handler.
                    traceLog = "Parameters - accesstoken:***" + Environment.NewLine
                                   + "userid:" + userid + Environment.NewLine
                                   + "responselineid:" + responselineid + Environment.NewLine
                                   + "templatetype:" + templatetype + Environment.NewLine
                                   + "dealercode:" + dealercode + Environment.NewLine
                                   + "unitno:" + unitno + Environment.NewLine
                                   + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine
                                   + "productcategoryname:" + productcategoryname + Environment.NewLine
                                   + "username:" + username + Environment.NewLine
                                   + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine
                                   + "extendemployeeid:" + extendemployeeid + Environment.NewLine
                                   + "customercode:" + customercode + Environment.NewLine
                                   + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine
                                   + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                   + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                   + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                // The exception is logged with its message and stack trace together with the
                // parameter dump, whether or not tracing was enabled.
                LogUtility.AddLogDetails(userid, dealerName, LoggingConstants.MSG_METHOD_EXCEPTION, traceLog, "", ex.Message, ex.StackTrace);
                // Rethrows with the progress marker in front of the message. For example, a
                // failure while building field "UnitNo" gives "UnitNo " followed by the original
                // message. The original exception is not attached as the inner exception, so its
                // stack trace survives only in the log.
                throw new SystemException(foundfieldtype + " " + ex.Message);
            }

            // Returns the built or filled template, or the empty object when the template query
            // returned no rows.
            return templateObject;
        }
    }
}
