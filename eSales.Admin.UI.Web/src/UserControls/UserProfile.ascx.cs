/*
 * User control for creating or editing a user account, driven by session values. On first load it
 * fills the company, role, language, data-language and edition lists from the user service. Then,
 * by SessionHandler.CallFor, it either loads the edited user into the form, opens the import
 * dialog, or prefills the fields from an imported user. Saving posts the form as a JSON dictionary
 * to /user/save and reads back a three-string reply. On success it stores the outcome in the
 * session and returns to the user list.
 */
using eSales.Admin.UI.Web.App_Code;
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace eSales.Admin.UI.Web.UserControls
{
    public partial class UserProfile : System.Web.UI.UserControl
    {
        /// <summary>
        /// Captured when the control is constructed, once per request. Its AccessToken and UserId
        /// go into the service calls.
        /// </summary>
        private UserInfo currentuser = SessionHandler.CurrentUser;
        /// <summary>
        /// Each helper rebuilds param before its request. callfor is copied from the session in
        /// Page_Load, which runs before the click handlers, so btnSave_Click sees it on postback.
        /// </summary>
        private string param = string.Empty, callfor = string.Empty;
        /// <summary>
        /// Set in Page_Load's edit branch. btnSave_Click uses its own local variable of the same
        /// name.
        /// </summary>
        private string userid=string.Empty;
        private UserRole role = null;
        private UserLanguage languages = null;
        private UserLanguage dataLanguages = null;
        /// <summary>
        /// Shared by the bind methods and the handlers. Each one replaces it with a new dictionary
        /// before adding keys, because Add throws on a duplicate key.
        /// </summary>
        private Dictionary<string, string> inputParameters = null;
        /// <summary>
        /// Fields do not survive a postback, so btnSave_Click reads the old edition from ViewState
        /// instead of this field.
        /// </summary>
        private string oldedition = string.Empty;
        private UserInfo user = new UserInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Read on every request, including postbacks, so the later event handlers in the
                // same request see the mode.
                callfor = SessionHandler.CallFor;
                // The lists are filled only on the first request. On postback their items come
                // back from view state, and adding them again would duplicate them.
                if (!IsPostBack)
                {
                     
                    // The lists must be filled before the edit branch selects values in them.
                    // Setting SelectedValue to a value that is not in the list throws.
                    this.BindCompanyList();
                    this.BindUserRoles();
                    this.BindUserLanguages();
                    this.BindDataLanguages();
                    this.BindEditions();
                    // An EditedID of 0 means no user was chosen, which the next branch reports.
                    if (callfor == "edit" && SessionHandler.EditedID > 0)
                    {
                        userid = SessionHandler.EditedID.ToString();
                        UserInfo objuser = SessionHandler.CurrentUser;
                        // The request names the signed-in admin as userid and the user being
                        // edited as editeduserid.
                        string param = JSONHelper.DictionaryToJson(new System.Collections.Generic.Dictionary<string, string>
                        {
                            { "userid", objuser.UserId.ToString() },
                            { "accesstoken", currentuser.AccessToken },
                            { "editeduserid", userid }
                        });
                        RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user");
                        string json = restclient.MakeRequest();

                        // If the service returns an empty body, objuser becomes null, and the
                        // field assignments below throw into the catch, which shows the error.
                        if (json != "")
                        {
                            objuser = JSONHelper.JsonDeserialize<UserInfo>(json);
                        }
                        else
                        { objuser = null; }
                       
                        chkCompanyList.ClearSelection();
                        txtFirstName.Text = objuser.FirstName;
                        txtLastName.Text = objuser.LastName;
                        txtUserName.Text = objuser.UserName;
                        txtEmail.Text = objuser.EmailId;
                        ddlRole.SelectedValue = objuser.RoleId.ToString();                        

                        // Each company the user belongs to is ticked and also added to the
                        // default-company list, which starts empty on first load.
                        for (int i = 0; i < chkCompanyList.Items.Count; i++)
                        {
                            if (objuser.UserCompanyList.Contains(chkCompanyList.Items[i].Value))
                            {
                                chkCompanyList.Items[i].Selected = true;
                                ddlDefaultCompany.Items.Add(new ListItem(chkCompanyList.Items[i].Value, chkCompanyList.Items[i].Value));
                            }
                        }
                       
                        // The first entry of CompanyList becomes the selected default company. It
                        // must be one of the companies just added, or the assignment throws.
                        ddlDefaultCompany.SelectedValue = objuser.CompanyList[0];
                        ddlLanguage.SelectedValue = objuser.LanguageCode;
                        ddlDataLanguage.SelectedValue = objuser.DataLanguageCode;
                        ddlEditions.SelectedValue = objuser.Edition.ToString();
                        oldedition = objuser.Edition.ToString();
                        // Kept in ViewState so btnSave_Click can send it as oldedition on
                        // postback, and copied into a hidden field rendered with the page.
                        ViewState["oldedition"] = objuser.Edition.ToString();
                        hdnoldEdition.Value = objuser.Edition.ToString();
                        // The username cannot be changed while editing.
                        txtUserName.Enabled = false;
                    }
                    else if (callfor == "edit")
                    {
                        // CallFor says edit, but no user id was stored.
                        ShowErrorMessage("User details couldn't be edited, Please try again!");
                    }
                    else if (callfor == "import")
                    {
                        lnkhdnImportUser.Attributes["href"] = "../frmADUsers.aspx";
                        // The import link's target is set, and a startup script clicks it once the
                        // document is ready, opening the import page as soon as the form renders.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "OpenImportUser", "$(document).ready(function (e) {$('[id*=\"lnkhdnImportUser\"]').trigger('click');});", true);

                    }
                    else if (callfor == "new" && Session["ImportUser"] != null && Session["ImportUser"].ToString() == "true")
                    {                        
                        // Import data is applied only once, because BindImportUserData clears the
                        // session flag and values after copying them.
                        BindImportUserData();
                    }
                }
            }
            catch (Exception ex)
            {
              // Any failure, including a null user from an empty response, is shown in the message
              // area and logged to the error service.
              ShowErrorMessage(ex.Message);
              ExceptionHandler.LogException(ex);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                inputParameters = new Dictionary<string, string>();
                var userid = string.Empty;
                var companylist = string.Empty;
                var objuser = new UserInfo();
                // A new user is sent with id 0 and a blank old edition.
                if (callfor == "new")
                {
                    userid = "0";
                    inputParameters.Add("oldedition", "");
                    // txtUserName_TextChanged sets hdnValidUserName. When it is false, the save
                    // stops without a message. An empty value makes Convert.ToBoolean throw, and
                    // the catch below shows that error.
                    if (System.Convert.ToBoolean(hdnValidUserName.Value) == false)
                    {
                        return;
                    }
                }
                else if (callfor == "edit")
                {
                    userid = SessionHandler.EditedID.ToString();
                    // ViewState holds the edition only if Page_Load's edit branch ran, so its
                    // absence means the form was not loaded for editing.
                    if (ViewState["oldedition"] == null)
                    {
                        this.ShowErrorMessage("User details couldn't be edited, Please try again!");
                        return;
                    }
                    inputParameters.Add("oldedition", ((string)ViewState["oldedition"]));
                }

                // Ticked companies are joined with a trailing comma. For example, ticking A and C
                // gives A,C, and the comma is cut off when the list is sent.
                for (int i = 0; i < chkCompanyList.Items.Count; i++)
                {
                    if (chkCompanyList.Items[i].Selected)
                        companylist += chkCompanyList.Items[i].Value + ",";
                }
                // An empty string means nothing is ticked. This check also keeps the Substring
                // below from getting a length of -1.
                if (companylist.Length <= 0)
                {

                    this.ShowErrorMessage("Please select atleast one company");
                    return;
                }

                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", userid);
                inputParameters.Add("firstname", txtFirstName.Text);
                inputParameters.Add("lastname", txtLastName.Text);
                inputParameters.Add("username", txtUserName.Text);
                inputParameters.Add("emailid", txtEmail.Text);
                inputParameters.Add("roleid", ddlRole.SelectedValue);
                inputParameters.Add("isactive", "true");
                inputParameters.Add("modifiedby", currentuser.UserId.ToString());
                // companylist carries only the chosen default company, while usercompanylist
                // carries every ticked company.
                inputParameters.Add("companylist", ddlDefaultCompany.SelectedValue);
                inputParameters.Add("usercompanylist", companylist.Substring(0, companylist.Length - 1));
                inputParameters.Add("userlanguage", ddlLanguage.SelectedValue);
                inputParameters.Add("datalanguage", ddlDataLanguage.SelectedValue);
                inputParameters.Add("edition", ddlEditions.SelectedItem.Value.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/save");
                string json = restclient.MakeRequest();

                List<string> output = new List<string>();
                output.Add("false");
                output.Add("");
                output.Add("");
                if (json != "")
                {
                    output = output = JSONHelper.JsonDeserialize<List<string>>(json);
                }
                else
                {
                    output[0] = "false";
                    output[1] = "User details couldn't be saved. Please try again!";
                }
                // Only the exact string true counts as success. A reply deserialized from JSON
                // replaces the three defaults above.
                if (output[0] == "true")
                {
                    // When admins edit their own record, the session user's email and display name
                    // are updated in place. The first and last names are joined by two spaces.
                    if (callfor == "edit" && SessionHandler.EditedID == currentuser.UserId)
                    {
                        SessionHandler.CurrentUser.EmailId = txtEmail.Text.Trim();
                        SessionHandler.CurrentUser.UserFullName = txtFirstName.Text.Trim() + "  " + txtLastName.Text.Trim();
                    }
                    // IsSaved and Warn carry the outcome to the user list page after the redirect.
                    SessionHandler.IsSaved = true;
                    SessionHandler.Warn = output[1];
                    // Passing false lets the request finish normally instead of ending it with a
                    // thread abort.
                    Response.Redirect("frmUserManagement.aspx", false);
                }
                else
                {
                    // output[2] holds the error code and output[1] the description. For an empty
                    // response the code is blank and the description is the text set above.
                    this.ShowErrorMessage("e-Fenrerix License Manager was unable to execute your request for the following reason: <br>&nbsp&nbsp&nbsp Error Code:" + output[2] + "<br>&nbsp&nbsp&nbspDescription: " + output[1] + ". <br>&nbsp&nbsp&nbspPlease contact e-Fenrerix eCare Support to fix this problem. Please mention the above error code and description in your eCare ticket.");
                }
            }
            catch (System.Net.WebException webex)
            {
                // A failed HTTP call carries the service's error body, which is decoded and shown.
                // These errors are not sent to the error service.
                var error = ExceptionHandler.GetExceptionInfo(webex);
                ShowErrorMessage(error.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The mode and edit id are reset before leaving, so the next visit to the form
                // does not reuse them.
                ClearSessionVariables();
                Response.Redirect("frmUserManagement.aspx", false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void txtUserName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Availability is checked only when creating a user. The mode is compared
                // case-insensitively here, unlike in Page_Load.
                if (SessionHandler.CallFor != null && SessionHandler.CallFor.ToLower() == "new")
                {
                    UserInfo objuser = SessionHandler.CurrentUser;
                    inputParameters = new Dictionary<string, string>();
                    inputParameters.Add("userid", objuser.UserId.ToString());  
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("newUserName", txtUserName.Text);
                    param = JSONHelper.DictionaryToJson(inputParameters);
                    RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/userexist");
                    string json = restclient.MakeRequest();
                    bool res = false;
                    // The service answers true when the name is taken. An empty reply counts as
                    // not taken, so the name is marked available.
                    if (json != "")
                    {
                        res = JSONHelper.JsonDeserialize<bool>(json);
                    }
                    else
                    { res = false; }

                    if (res == false)
                    {
                        lblMessage.Visible = true;
                        lblMessage.Attributes.Add("class", "fr green-msg");
                        imgMessage.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                        litMessage.Text = "This username is available";
                        // This value gates btnSave_Click for new users.
                        hdnValidUserName.Value = "true";
                        txtEmail.Focus();
                    }
                    else
                    {
                        lblMessage.Visible = true;
                        lblMessage.Attributes.Add("class", "fr red-msg");
                        imgMessage.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                        litMessage.Text = "This username is not available";
                        hdnValidUserName.Value = "false";
                        txtUserName.Focus();
                    }
                }

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }

        protected void chkCompanyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The default-company list is rebuilt from the current ticks and its first entry
            // selected, which drops any earlier choice.
            AddSelectedItemsToDefaultDropDown();
            if (ddlDefaultCompany.Items.Count > 0)
                ddlDefaultCompany.SelectedIndex = 0;
        }

        private void BindCompanyList()
        {
            try
            {
                // A missing session user is replaced by an empty UserInfo so the request can still
                // be built.
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }
                List<string> _companyList = new List<string>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/companylist");
                string json = restclient.MakeRequest();
                // An empty reply leaves the checkbox list without companies.
                if (json != "")
                {
                    _companyList = JSONHelper.JsonDeserialize<List<String>>(json);
                }
                else
                { _companyList = null; }
                if (_companyList != null)
                {
                    foreach (String s in _companyList)
                    {
                        // ListItem(text) uses the name as both text and value, which the edit
                        // branch relies on when matching values.
                        chkCompanyList.Items.Add(new ListItem(s));
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown to Page_Load, whose catch shows and logs it.
                throw;
            }
        }

        private void BindUserRoles()
        {

            try
            {
                if (role == null)
                {
                    role = new UserRole();
                }
                List<UserRole> _userRoles = new List<UserRole>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("pagenumber", "0");
                inputParameters.Add("pagesize", "0");
                inputParameters.Add("whereclause", "");
                inputParameters.Add("orderby", "RoleName");
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/roles");
                string json = restclient.MakeRequest();
                if (json != "")
                {
                    _userRoles = JSONHelper.JsonDeserialize<List<UserRole>>(json);
                }
                else
                { _userRoles = null; }
                if (_userRoles != null)
                {
                    for (int i = 0; i < _userRoles.Count; i++)
                    {
                        // Item text is the role name and the value is the RoleId. That value is
                        // selected in edit mode and sent as roleid.
                        ddlRole.Items.Add(new ListItem(_userRoles[i].RoleName, (_userRoles[i].RoleId).ToString()));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BindUserLanguages()
        {
            try
            {
                if (languages == null)
                {
                    languages = new UserLanguage();
                }
                List<UserLanguage> _userLanguages = new List<UserLanguage>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("pagenumber", "0");
                inputParameters.Add("pagesize", "0");
                inputParameters.Add("whereclause", "");
                inputParameters.Add("orderby", "");
                // Both language lists use the same route. They differ only in callFrom, which is
                // empty here and data for the data languages.
                inputParameters.Add("callFrom", "");
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/Languages");
                string json = restclient.MakeRequest();
                if (json != "")
                {
                    _userLanguages = JSONHelper.JsonDeserialize<List<UserLanguage>>(json);
                }
                else
                { _userLanguages = null; }
                if (_userLanguages != null)
                {
                    for (int i = 0; i < _userLanguages.Count; i++)
                    {
                        // The value is the language code, which is matched against LanguageCode
                        // when editing.
                        ddlLanguage.Items.Add(new ListItem(_userLanguages[i].LanguageDesc, _userLanguages[i].LanguageCode));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BindDataLanguages()
        {
            try
            {
                if (dataLanguages == null)
                {
                    dataLanguages = new UserLanguage();
                }
                List<UserLanguage> _userDataLanguages = new List<UserLanguage>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("pagenumber", "0");
                inputParameters.Add("pagesize", "0");
                inputParameters.Add("whereclause", "");
                inputParameters.Add("orderby", "");
                inputParameters.Add("callFrom", "data");
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/Languages");
                string json = restclient.MakeRequest();
                if (json != "")
                {
                    _userDataLanguages = JSONHelper.JsonDeserialize<List<UserLanguage>>(json);
                }
                else
                { _userDataLanguages = null; }
                if (_userDataLanguages != null)
                {
                    for (int i = 0; i < _userDataLanguages.Count; i++)
                    {
                        ddlDataLanguage.Items.Add(new ListItem(_userDataLanguages[i].LanguageDesc, _userDataLanguages[i].LanguageCode));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                // The text goes into a Literal, so HTML in it is rendered. btnSave_Click's message
                // uses this for its line breaks.
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception)
            {

                throw;
            }
        }

        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception)
            {

                throw;
            }
        }

        private void ClearSessionVariables()
        {
            // CallFor becomes an empty string rather than null, so it matches no mode.
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;
        }

        private void AddSelectedItemsToDefaultDropDown()
        {
            // Cleared first so that repeated tick changes do not add the same company twice.
            ddlDefaultCompany.Items.Clear();
            foreach (ListItem li in chkCompanyList.Items)
            {
                if (li.Selected)
                    ddlDefaultCompany.Items.Add(new ListItem(li.Text, li.Value));
            }
        }

        private void BindImportUserData()
        {
            txtUserName.Text = Convert.ToString(Session["IUUsername"]);
            txtFirstName.Text = Convert.ToString(Session["IUFirstName"]);
            txtLastName.Text = Convert.ToString(Session["IULastName"]);
            txtEmail.Text = Convert.ToString(Session["IUEmailId"]);
            // The import values are removed after use, so a later new-user form is not prefilled
            // again.
            Session["ImportUser"] = null;
            Session["IUUsername"] = null;
            Session["IUFirstName"] = null;
            Session["IULastName"] = null;
            Session["IUEmailId"] = null;
            txtUserName.Enabled = false;
            // Runs the availability check immediately. The handler does not read its arguments, so
            // null is passed. It sets hdnValidUserName, which the save needs.
            txtUserName_TextChanged(null, null);
        }

        private void BindEditions() {
            try
            {
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }
                Dictionary<string, string> editions = new Dictionary<string, string>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/Edition");
                string json = restclient.MakeRequest();
                if (json != "")
                {
                    editions = JSONHelper.JsonDeserialize<Dictionary<string, string>>(json);
                }
                else
                { editions = null; }

                if (editions != null)
                {
                    // The existing items are replaced only when the service returned editions.
                    // Keys become item values and values become the displayed text.
                    ddlEditions.Items.Clear();
                    foreach (KeyValuePair<string, string> _editions in editions)
                    {
                        ddlEditions.Items.Add(new ListItem(_editions.Value, _editions.Key));
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other bind methods, a failure here is only logged, and Page_Load
                // continues with the remaining steps.
                ExceptionHandler.LogException(ex);
            }
        }

    }    
}
