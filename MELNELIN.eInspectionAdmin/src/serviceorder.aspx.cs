/*
 * Lets an admin give each company in a dealer's application config a chargeable and a
 * non-chargeable job code. On the first request, bindcompany fetches the config for the signed-in
 * user's dealer code and binds one grid row per company. As each row binds,
 * grvcompanylist_RowDataBound fills its two drop-downs from the equipment service's job codes for
 * that company and preselects any stored code. On save, btnsave_Click fetches the config again,
 * rebuilds both code maps from the rows' selections and posts the whole config back. Every service
 * call takes the user id and access token from SessionHandler.CurrentUser.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public class serviceorder : System.Web.UI.Page
    {
        protected Literal ltrlGoogleAnalytics;
        protected Label lbluserinfo;
        protected HtmlGenericControl imgStatusMsg;
        protected Literal errormessage;
        protected HtmlGenericControl divMessage;
        /// <summary>
        /// Each row must contain a Literal with ID company and DropDownLists with IDs ddlchargable
        /// and ddlnonchargable. Both the row-bound handler and btnsave_Click find them by these IDs
        /// and cast them without checks.
        /// </summary>
        protected GridView grvcompanylist;
        protected Button btnsave;
        protected HtmlForm formserviceorder;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid binds only on the first request. On postbacks, including the save, the rows
            // and each drop-down's items and selection come from view state rather than being
            // fetched again.
            if (!IsPostBack)
            {
                bindcompany();
            }
        }

        /// <summary>
        /// Builds one grid row per company in the comma-separated CompanyList of the dealer's app
        /// config. Each row is prefilled with the stored job codes, keyed
        /// "ChargeableJobCodeID_&lt;company&gt;" and "NonChargeableJobCodeID_&lt;company&gt;".
        /// </summary>
        private void bindcompany()
        {
            List<string> lstcompany = new List<string>();
            // CurrentUser is dereferenced without a check, so a missing session user makes this
            // throw a NullReferenceException before any request is sent.
            MELNELIN.eInspection.Entities.UserInfo objLoggedInUser = SessionHandler.CurrentUser;
            MELNELIN.eInspection.Entities.ApplicationConfig objApplicationConfig = null;

            Dictionary<string, string> objDictionary = new Dictionary<string, string>();
            objDictionary.Add("userid", objLoggedInUser.UserId.ToString());
            objDictionary.Add("accesstoken", objLoggedInUser.AccessToken.ToString());
            objDictionary.Add("dealercode", objLoggedInUser.DealerCode);

            string json = JSONHelper.DictionaryToJson(objDictionary);
            // The request body is a JSON object with userid, accesstoken and dealercode. The reply
            // is the dealer's config as JSON and is deserialized below.
            RestClient client = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, json, "/applicationconfiguration");
            string response = client.MakeRequest();

            // An empty response leaves the config null. Nothing is bound then, and the grid stays
            // empty.
            if (response != "")
            {
                // The config object carries CompanyList and both job code maps, whose keys are
                // company names with a fixed prefix.
                objApplicationConfig = JSONHelper.JsonDeserialize<MELNELIN.eInspection.Entities.ApplicationConfig>(response);
            }
            else
            {
                objApplicationConfig = null;
            }

            if (objApplicationConfig != null)
            {
                if (objApplicationConfig.CompanyList != null)
                {
                    // Split keeps empty entries and spaces, so "A,,B" gives a row with an empty
                    // company name.
                    lstcompany = objApplicationConfig.CompanyList.Split(',').ToList();
                }

                // There is one companyconfig per company entry, kept in list order. The grid shows
                // the rows in this order, and btnsave_Click reads them back in the same order.
                List<MELNELIN.eInspection.Entities.companyconfig> lst = new List<MELNELIN.eInspection.Entities.companyconfig>();

                // When CompanyList is null, lstcompany stays empty and the grid binds with no
                // rows. For CompanyList "A,B", the loop builds two rows, and row A looks up
                // ChargeableJobCodeID_A and NonChargeableJobCodeID_A.
                foreach (string list in lstcompany)
                {
                    MELNELIN.eInspection.Entities.companyconfig obj = new MELNELIN.eInspection.Entities.companyconfig();
                    obj.Company = list;

                    string c = string.Empty;

                    // When no key exists for the company, the job code stays unset on the object,
                    // and the row binds it as an empty string.
                    if (objApplicationConfig.ChargeableJobCodeID != null && objApplicationConfig.ChargeableJobCodeID.ContainsKey("ChargeableJobCodeID_" + list))
                    {
                        // ContainsKey has just confirmed the key, so TryGetValue always finds it
                        // here. A stored null or empty value becomes an empty string below.
                        objApplicationConfig.ChargeableJobCodeID.TryGetValue("ChargeableJobCodeID_" + list, out c);

                        if (c != null && c != "")
                        {
                            obj.ChargableJobCode = c;
                        }
                        else
                        {
                            obj.ChargableJobCode = "";
                        }
                    }

                    string n = string.Empty;

                    // This is the same lookup for the non-chargeable map. The two maps are read
                    // independently, so a company can have one code stored and not the other.
                    if (objApplicationConfig.NonChargeableJobCodeID != null && objApplicationConfig.NonChargeableJobCodeID.ContainsKey("NonChargeableJobCodeID_" + list))
                    {
                        objApplicationConfig.NonChargeableJobCodeID.TryGetValue("NonChargeableJobCodeID_" + list, out n);

                        if (n != null && n != "")
                        {
                            obj.NonChargableJobCode = n;
                        }
                        else
                        {
                            obj.NonChargableJobCode = "";
                        }
                    }
                    lst.Add(obj);
                }
                grvcompanylist.DataSource = lst;
                grvcompanylist.DataBind();
            }
        }

        /// <summary>
        /// Each data row fetches its own job code list for its company, so a grid with N companies
        /// makes N service calls.
        /// </summary>
        protected void grvcompanylist_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Convert.ToString turns a null code into an empty string, which the preselection
                // checks below treat as nothing stored.
                string l_comapny = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "Company"));
                string l_chargabl_jobcode = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "ChargableJobCode"));
                string l_unchargabl_jobcode = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "NonChargableJobCode"));

                DropDownList ddlchargable = (DropDownList)e.Row.FindControl("ddlchargable");
                DropDownList ddlnonchargable = (DropDownList)e.Row.FindControl("ddlnonchargable");
                MELNELIN.eInspection.Entities.UserInfo objLoggedInUser = SessionHandler.CurrentUser;

                List<MELNELIN.eInspection.Entities.JobInfo> list = null;
                try
                {
                    if (list == null)
                    {
                        Dictionary<string, string> objDictionary = new Dictionary<string, string>();
                        objDictionary.Add("company", l_comapny.ToString());
                        objDictionary.Add("userid", objLoggedInUser.UserId.ToString());
                        objDictionary.Add("accesstoken", objLoggedInUser.AccessToken);
                        string json = JSONHelper.DictionaryToJson(objDictionary);
                        // The body carries company, userid and accesstoken. The reply is a JSON
                        // list of JobInfo for that company.
                        RestClient client = new RestClient(Constants.EQUIPMENT_SVC_EP, HttpVerb.POST, json, "/jobcodes");
                        string response = client.MakeRequest();

                        if (response != "")
                        {
                            list = JSONHelper.JsonDeserialize<List<MELNELIN.eInspection.Entities.JobInfo>>(response);
                        }
                        else
                        {
                            list = null;
                        }

                        // Items show JobcodeAndDescription and carry JobId as their value, so
                        // stored codes and saved selections are JobIds. For a stored code "12",
                        // the item whose JobId is 12 is preselected.
                        ddlchargable.DataTextField = "JobcodeAndDescription";
                        ddlchargable.DataValueField = "JobId";
                        ddlchargable.DataSource = list;
                        ddlchargable.DataBind();

                        // A stored code is preselected by JobId. When no code is stored, or it is
                        // not in the fetched list, a "-Select-" placeholder is inserted first.
                        if (l_chargabl_jobcode != "" && ddlchargable.Items.FindByValue(l_chargabl_jobcode) != null)
                        {
                            ddlchargable.SelectedValue = l_chargabl_jobcode;
                        }
                        else
                        {
                            // btnsave_Click treats the value "-Select-" as "nothing chosen", so
                            // both must match.
                            ddlchargable.Items.Insert(0, new ListItem("-Select-", "-Select-"));
                            ddlchargable.SelectedIndex = 0;
                        }

                        // Both drop-downs bind the same fetched list, so the chargeable and
                        // non-chargeable choices come from one set of job codes.
                        ddlnonchargable.DataTextField = "JobcodeAndDescription";
                        ddlnonchargable.DataValueField = "JobId";
                        ddlnonchargable.DataSource = list;
                        ddlnonchargable.DataBind();

                        if (l_unchargabl_jobcode != "" && ddlnonchargable.Items.FindByValue(l_unchargabl_jobcode) != null)
                        {
                            ddlnonchargable.SelectedValue = l_unchargabl_jobcode;
                        }
                        else
                        {
                            ddlnonchargable.Items.Insert(0, new ListItem("-Select-", "-Select-"));
                            ddlnonchargable.SelectedIndex = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not shown. The failing row keeps whatever its
                    // drop-downs held at that point, and later rows still bind and fetch their own
                    // lists.
                    ExceptionHandler.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Reloads the current config, replaces both job code maps entirely with the grid's
        /// selections, and saves it back. Companies no longer in the grid therefore lose their
        /// entries.
        /// </summary>
        protected void btnsave_Click(object sender, EventArgs e)
        {
            string vaildationmsg = string.Empty;
            UserInfo objLoggedInUser = SessionHandler.CurrentUser;
            MELNELIN.eInspection.Entities.ApplicationConfig objApplicationConfig = null;

            Dictionary<string, string> objDictionary = new Dictionary<string, string>();
            objDictionary.Add("userid", objLoggedInUser.UserId.ToString());
            objDictionary.Add("accesstoken", objLoggedInUser.AccessToken.ToString());
            objDictionary.Add("dealercode", objLoggedInUser.DealerCode);

            string json = JSONHelper.DictionaryToJson(objDictionary);
            // The config is loaded again here instead of reusing bindcompany's copy. Every field
            // other than the two maps and the SMTP password is sent back as received.
            RestClient client = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, json, "/applicationconfiguration");
            string response = client.MakeRequest();

            if (response != "")
            {
                objApplicationConfig = JSONHelper.JsonDeserialize<MELNELIN.eInspection.Entities.ApplicationConfig>(response);
            }
            else
            {
                objApplicationConfig = null;
            }

            if (objApplicationConfig != null)
            {
                // The maps are rebuilt from scratch. Add throws if two rows carry the same company
                // name.
                objApplicationConfig.ChargeableJobCodeID = new Dictionary<string, string>();
                objApplicationConfig.NonChargeableJobCodeID = new Dictionary<string, string>();
                // The loaded config carries the SMTP password in readable form. It is encrypted
                // again here because the save service stores whatever it receives.
                objApplicationConfig.SMTPPassword = Security.Encrypt(objApplicationConfig.SMTPPassword);

                // Rows are read in grid order. A row for company X with JobIds 12 and 15 chosen
                // adds ChargeableJobCodeID_X = 12 and NonChargeableJobCodeID_X = 15, the same keys
                // bindcompany reads.
                foreach (GridViewRow row in grvcompanylist.Rows)
                {
                    // The Literal's text is the company name bound from CompanyList. It must match
                    // that list entry exactly, or the saved keys will not be found on the next
                    // load.
                    Literal l_company = (Literal)row.FindControl("company");
                    var company = l_company.Text;

                    DropDownList ddl_chargable = (DropDownList)row.FindControl("ddlchargable");
                    DropDownList ddl_nonchargable = (DropDownList)row.FindControl("ddlnonchargable");

                    if (ddl_chargable.SelectedValue != "-Select-")
                    {
                        objApplicationConfig.ChargeableJobCodeID.Add("ChargeableJobCodeID_" + company, ddl_chargable.SelectedValue);
                    }
                    else
                    {
                        // Only the last missing selection is reported. Any missing selection
                        // blocks the whole save.
                        vaildationmsg = "Select Chargeable JobCode for " + company + " company.";
                    }
                    if (ddl_nonchargable.SelectedValue != "-Select-")
                    {
                        objApplicationConfig.NonChargeableJobCodeID.Add("NonChargeableJobCodeID_" + company, ddl_nonchargable.SelectedValue);
                    }
                    else
                    {
                        vaildationmsg = "Select NonChargeable JobCode for " + company + " company.";
                    }
                }
            }
            else
            {
                // Without a config, nothing is rebuilt or posted, and this message is shown
                // instead.
                vaildationmsg = "JobCode configuration couldn't be saved, Please try again! ";
            }

            // The save runs only when every row has both codes selected. An empty response or
            // false counts as failure.
            if (vaildationmsg == null || vaildationmsg == "")
            {
                Dictionary<string, string> objDictionary_job = new Dictionary<string, string>();
                objDictionary_job.Add("userid", objLoggedInUser.UserId.ToString());
                objDictionary_job.Add("accesstoken", objLoggedInUser.AccessToken);
                // The whole config travels as a JSON string inside the outer JSON body.
                objDictionary_job.Add("appConfig", JSONHelper.JsonSerializer<MELNELIN.eInspection.Entities.ApplicationConfig>(objApplicationConfig));
                objDictionary_job.Add("dealercode", objLoggedInUser.DealerCode);
                // Both createdby and modifiedby carry the current user's name.
                objDictionary_job.Add("createdby", objLoggedInUser.UserName.ToString());
                objDictionary_job.Add("modifiedby", objLoggedInUser.UserName.ToString());

                string json_job = JSONHelper.DictionaryToJson(objDictionary_job);
                RestClient client_job = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, json_job, "/config/saveconfig");
                string response_job = client_job.MakeRequest();
                bool saveResult = false;
                if (response_job != "")
                {
                    saveResult = JSONHelper.JsonDeserialize<Boolean>(response_job);
                }
                else
                {
                    saveResult = false;
                }
                // Only an explicit true from the service counts as saved. False or an empty reply
                // sets the generic failure text.
                if (saveResult == false)
                {
                    vaildationmsg = "JobCode configuration couldn't be saved, Please try again! ";
                }
            }
            // Error and success share one message area, and only the CSS classes, icon and text
            // differ. Nothing in this page hides the message again on later postbacks.
            if (vaildationmsg != null && vaildationmsg != "")
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                errormessage.Text = vaildationmsg;
            }
            else
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                errormessage.Text = "JobCode Configuration get saved";
            }
        }
        protected void ddlchargable_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void ddlnonchargable_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
