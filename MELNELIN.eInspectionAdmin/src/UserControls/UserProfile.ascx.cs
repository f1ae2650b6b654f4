/*
 * Drives an admin form for creating, importing and editing one user account: it fills the form's
 * dropdowns and fields from REST service calls and posts the form to a save endpoint. On first
 * load Page_Load fills companies, roles, service centers, employees, languages and editions, then
 * branches on SessionHandler.CallFor: "edit" loads the user named by SessionHandler.EditedID,
 * "import" opens a directory picker page, and "new" with the ImportUser session flag copies the
 * picker's session values into the form. Choosing a company rebinds service centers and employees,
 * and choosing an employee selects that employee's service center. btnSave_Click gathers the
 * fields into a JSON body, redirects to UserManagement.aspx on success and otherwise shows the
 * returned error. Every request is built through the shared inputParameters and param fields and
 * carries the signed-in user's id and access token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using MELNELIN.eInspection.Entities;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// class for the Udser profile
   /// </summary>
    public partial class UserControls_UserProfile : System.Web.UI.UserControl
    {
        /// <summary>
        /// Read from the session when the control instance is created, so it reflects the signed-in
        /// user for this request; the bind methods replace a null value with an empty UserInfo
        /// before reading its members.
        /// </summary>
        private UserInfo currentuser = SessionHandler.CurrentUser;
        private string param = string.Empty;
        private UserInfo user = new UserInfo();
        /// <summary>
        /// Created on demand by BindUserRoles when still null.
        /// </summary>
        private UserRole role = null;
        /// <summary>
        /// Set from SessionHandler.CallFor at the start of every Page_Load, including postbacks,
        /// which run before the button and dropdown handlers that read it.
        /// </summary>
        private string callfor = string.Empty;
        private string userid = string.Empty;
        /// <summary>
        /// Shared request builder: each method assigns a new dictionary before adding its keys, so
        /// no request carries keys left over from another method.
        /// </summary>
        private Dictionary<string, string> inputParameters = null;
        private string oldedition = string.Empty;
       
        /// <summary>
        /// Exposes the request context's profile cast to DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// Shortcut to the HttpApplication serving the current request.
        /// </summary>
        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return Context.ApplicationInstance;
            }
        }
       /// <summary>
       /// Used
       /// </summary>
       /// <param name="sender">page</param>
       /// <param name="e">event</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                 // Refreshed on every load, before the IsPostBack check, so btnSave_Click sees the
                 // mode even on a postback.
                 callfor = SessionHandler.CallFor;
                if (!IsPostBack)
                {
                    // Binding order matters: service centers need a company, and employees need
                    // both a company and a service office. This first pass uses the first company
                    // and whatever service office ends up selected, and the edit branch below
                    // binds both lists again for the edited user.
                    BindCompanyList();
                    BindUserRoles();
                    BindServiceCenters(ddlDefaultCompany.SelectedItem.Value.ToString());
                    BindCompanyEmployees(ddlDefaultCompany.SelectedItem.Value.ToString(), ddlserviceoffice.SelectedItem.Value.ToString());
                    BindLanguages();
                    BindEditions();

                    // Edit mode needs a positive EditedID; edit mode without one falls through to
                    // the error message branch below.
                    if (callfor == "edit" && SessionHandler.EditedID > 0)
                    {
                        userid = SessionHandler.EditedID.ToString();
                        //Bind editing user info
                        UserInfo user = SessionHandler.CurrentUser;
                        // The request carries the caller's id and token plus the id of the account
                        // to load; the /user endpoint answers with that account as a UserInfo JSON
                        // object.
                        Dictionary<string, string> inputParams = new Dictionary<string, string>();
                        inputParams.Add("userid", user.UserId.ToString());
                        inputParams.Add("accesstoken", currentuser.AccessToken);
                        inputParams.Add("editeduserid", userid);
                        string param = JSONHelper.DictionaryToJson(inputParams);
                        RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user");

                        //Fetch the user entities
                        string userinfoOutput = apiRequest.MakeRequest();
                        // An empty response string is treated as "no user" and leaves the local
                        // variable null.
                        if (userinfoOutput != "")
                            user = JSONHelper.JsonDeserialize<UserInfo>(userinfoOutput);
                        else
                            user = null;

                        txtFirstName.Text = user.FirstName;
                        txtLastName.Text = user.LastName;
                        txtUserName.Text = user.UserName;
                        txtEmail.Text = user.EmailAddress;
                        // The values set below must match item values created by the bind methods,
                        // for example a role id from BindRoles or a LanguageName from
                        // BindLanguages, for the selection to take effect.
                        ddlRole.SelectedValue = user.RoleId.ToString();
                        ddlLanguage.Items.FindByValue(user.UserLanguage.ToString()).Selected = true;
                       
                        // Company items use the same string for text and value, so the stored
                        // company name selects the item directly.
                        ddlDefaultCompany.SelectedValue = user.CompanyList;

                        // Rebinds the service centers for the edited user's company so that
                        // DepartmentCode can be selected from the right list.
                        BindServiceCenters(user.CompanyList);
                        ddlserviceoffice.SelectedValue = user.DepartmentCode;
                        // A user without a department gets an extra blank item at index 0, which
                        // is then selected.
                        if (user.DepartmentCode == null)
                        {
                            ddlserviceoffice.Items.Insert(0, new ListItem(string.Empty, string.Empty));
                            ddlserviceoffice.SelectedIndex = 0;
                        }
                        // The ImportUser session flag decides later, in btnSave_Click, whether the
                        // SAM and UPN hidden fields or the username textbox and email are sent as
                        // the login names.
                        if (user.IsADUser)
                        {
                            Session["ImportUser"] = "true";
                        }
                        else
                        {
                            Session["ImportUser"] = "false";
                        }
                        // Employees are rebound for the edited user's company and department so
                        // that EmployeeNo can be matched.
                        BindCompanyEmployees(user.CompanyList, user.DepartmentCode);
                        ddlExtendEmployee.SelectedValue = user.EmployeeNo;
                        ddlEditions.SelectedValue = user.Edition.ToString();
                        oldedition = user.Edition.ToString();
                        // ViewState survives postbacks, so btnSave_Click can read the edition the
                        // user had when the form was loaded; the same value is also copied into
                        // the hdnoldEdition hidden field.
                        this.ViewState["oldedition"] = user.Edition.ToString();
                        hdnoldEdition.Value = user.Edition.ToString();
                        chkauthorizereplacemeter.Checked = user.AuthorizedForReplaceMeter;
                        txtSAMUsername.Value = user.SAMUserName;
                        txtUPNUsername.Value = user.PrincipalName;
                        // The username cannot be changed while editing.
                        txtUserName.Enabled = false;
                    }
                    else if (callfor == "edit")
                    {
                        ShowErrorMessage("User details couldn't be edited, Please try again!");
                    }
                    else if (callfor == "import")
                    {
                        lnkhdnImportUser.Attributes["href"] = "../ADUser.aspx";
                        // Clicks the hidden link once the DOM is ready, which opens the directory
                        // user picker at ADUser.aspx. That picker fills the IU* session values
                        // that BindImportUserData reads later.
                        ScriptManager.RegisterStartupScript(this, GetType(), "OpenImportUser", "$(document).ready(function (e) {$('[id*=\"lnkhdnImportUser\"]').trigger('click');});", true);
                    }
                    else if (callfor == "new" && Session["ImportUser"] != null && Session["ImportUser"].ToString()=="true")
                    {
                        BindImportUserData();
                    }

                }
            }
            catch (WebException webEx)
            {
                // A WebException is passed to ExceptionHandler.GetExceptionInfo, and its result is
                // not shown on the page; other exceptions are both shown and logged.
                ExceptionHandler.GetExceptionInfo(webEx);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ddlEditions.SelectedItem.Text.ToString();
                // This value is only present when the edit branch of Page_Load reached the
                // ViewState assignment on the first load of this form.
                string oldedition = (string)this.ViewState["oldedition"];
                inputParameters = new Dictionary<string, string>();
                string editedUserId = string.Empty;
                UserInfo editinguser = new UserInfo();
                // Unlike Page_Load, this comparison trims the mode and ignores its case. If the
                // mode is neither "new" nor "edit", selecteduserid is sent empty and no oldedition
                // key is added.
                if (callfor.Trim().ToLower() == "new")
                {
                    // Id "0" marks a new account for the save endpoint; the old edition is sent
                    // empty.
                    editedUserId = "0";
                    inputParameters.Add("oldedition", "");
                    // Saving a new user requires the availability check in txtUserName_TextChanged
                    // to have stored "true". An empty or non-boolean value makes Convert.ToBoolean
                    // throw, and the general catch below turns that into an on-screen message.
                    if (!Convert.ToBoolean(hdnValidUserName.Value))
                    {
                        return;
                    }
                }
                else if (callfor.Trim().ToLower() == "edit")
                {
                    editedUserId = SessionHandler.EditedID.ToString();
                    // A null edition means the edit load never reached the ViewState assignment,
                    // so the save stops with an error instead of sending no old edition.
                    if (oldedition == null)
                    {
                        ShowErrorMessage("User details couldn't be edited, Please try again!");
                        return;
                    }
                    inputParameters.Add("oldedition", oldedition);
                }
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("selecteduserid", editedUserId);
                inputParameters.Add("firstname", txtFirstName.Text);
                inputParameters.Add("lastname", txtLastName.Text);
                // Imported directory users send the SAM name and UPN from the hidden fields; local
                // users send the typed username, with the email address as principal name.
                if (Convert.ToString(Session["ImportUser"]) == "true")
                {
                    inputParameters.Add("username", txtSAMUsername.Value);
                    inputParameters.Add("principalname", txtUPNUsername.Value);
                }
                else
                {
                    inputParameters.Add("username", txtUserName.Text);
                    inputParameters.Add("principalname", txtEmail.Text);
                }
                inputParameters.Add("emailid", txtEmail.Text);
                inputParameters.Add("roleid", ddlRole.SelectedValue);
                inputParameters.Add("isactive", "true");
                inputParameters.Add("modifiedby", currentuser.UserName.ToString());
                // The save body sends the selected values of these dropdowns, not their display
                // text.
                inputParameters.Add("companylist", ddlDefaultCompany.SelectedValue);
                //This pass the servicecenter
                inputParameters.Add("servicecentercode", ddlserviceoffice.SelectedValue);
                // "language" is always sent as en-US, while the language picked in ddlLanguage
                // goes in the separate userlanguage key.
                inputParameters.Add("language", "en-US");
                inputParameters.Add("createdby", currentuser.UserName.ToString());
                inputParameters.Add("dealercode", currentuser.DealerCode);
                inputParameters.Add("dealername", currentuser.DealerName);
                // SelectedItem.Value is the EmployeeNo from BindCompanyEmployees, or an empty
                // string when the "Select" placeholder is chosen.
                inputParameters.Add("employeeno", ddlExtendEmployee.SelectedItem.Value.ToString());
                inputParameters.Add("isaduser", Convert.ToString(Session["ImportUser"]) == "true" ? "true" : "false"); 
                inputParameters.Add("userlanguage", ddlLanguage.SelectedItem.Value.ToString());
                inputParameters.Add("edition", ddlEditions.SelectedItem.Value.ToString());
                // A bool converts to "True" or "False" here, unlike the lowercase literals used
                // for isactive and isaduser.
                inputParameters.Add("authorizereplacemeter",Convert.ToString(chkauthorizereplacemeter.Checked));
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/save");

                //Fetch the user entities
                string output = apiRequest.MakeRequest();
                // The save response is read as three strings: a success flag, a message and a
                // code. This default describes a failure with no text.
                List<string> savedUser = new List<string>() { "false", "", "" };

                if (output != "")
                {
                    // A non-empty response replaces the default with the deserialized JSON array
                    // of strings.
                    savedUser = JSONHelper.JsonDeserialize<List<string>>(output);
                }
                else
                {
                    savedUser[0] = "false";
                    savedUser[1] = "User details couldn't be saved. Please try again!";
                    savedUser[2] = "";
                    
                    
                }



                if (savedUser[0] == "true")
                {
                    SessionHandler.IsSaved = true;
                    // A success that still carries both a message and a code has its message
                    // replaced with the license-count warning. For example, ["true", "x", "y"]
                    // shows the warning, while ["true", "", ""] leaves Warn empty.
                    if (savedUser[1] != null && savedUser[1] != "" && savedUser[2]!="")
                    {
                        savedUser[1] = "User was created successfully, but you have exceeded the Contract (Bought) license count!<br/> Please contact your account manager to avoid issues with billing.";
                    }
                    // The message, or the warning, is passed through SessionHandler.Warn so that
                    // UserManagement.aspx can show it after the redirect.
                    SessionHandler.Warn = savedUser[1];
                    // Passing false makes the redirect skip ending the response, so page
                    // processing finishes normally and no ThreadAbortException is raised inside
                    // this try block.
                    Response.Redirect("UserManagement.aspx", false);
                }
                else
                {
                    // The list overload expects the text at index 1 and reads the code at index 2
                    // only when a third entry exists.
                    ShowErrorMessage(savedUser);
                }
            }
            catch (WebException webEx)
            {
                MELNELIN.eInspection.Entities.ExceptionInfo error = ExceptionHandler.GetExceptionInfo(webEx);
                ShowErrorMessage(error.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the mode, the edited id and the saved flag so that the next time the form
                // opens it does not inherit this session's edit state.
                ClearSessionVariables();
                Response.Redirect("UserManagement.aspx", false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }


        ///*********************************************Dropdown lists " SelectedIndexchanged" methods***************************************/
        #region "DropDown list SelectedIndexChanged methods"

        /// <summary>
        /// Used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtUserName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The availability check runs only in "new" mode. It reads SessionHandler.CallFor
                // directly rather than the callfor field, so it also works when BindImportUserData
                // calls it during the first load.
                if (SessionHandler.CallFor != null && SessionHandler.CallFor.ToLower() == "new")
                {
                    var userInfo = SessionHandler.CurrentUser;
                    inputParameters = new Dictionary<string, string>();
                    inputParameters.Add("userid", userInfo.UserId.ToString());
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("newUserName", txtUserName.Text);
                    param = JSONHelper.DictionaryToJson(inputParameters);
                    RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/userexist");

                    /// Fetch the user entities
                    string output = apiRequest.MakeRequest();
                    // The /user/userexist answer is treated as "the name is taken": false, or an
                    // empty response, marks the name as available.
                    bool isAvailable = false;
                    if (output != "")
                    {
                        isAvailable = JSONHelper.JsonDeserialize<Boolean>(output);
                    }
                    else
                    {
                        isAvailable = false;
                    }
                    if (!isAvailable)
                    {
                        lblMessage.Visible = true;
                        lblMessage.Attributes.Add("class", "fr green-msg");
                        imgMessage.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                        litMessage.Text = "This username is available";
                        // btnSave_Click reads this hidden value and refuses to save a new user
                        // unless it is "true".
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
            catch (WebException webEx)
            {
                MELNELIN.eInspection.Entities.ExceptionInfo error = ExceptionHandler.GetExceptionInfo(webEx);
                ShowErrorMessage(error.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Used
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlDefaultCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Company items have identical text and value, so passing Text gives the same company
            // name that Value would. Service centers are rebound first, so the employee request
            // uses the service office selected in the new list.
            BindServiceCenters(ddlDefaultCompany.SelectedItem.Text.ToString());
            BindCompanyEmployees(ddlDefaultCompany.SelectedItem.Text.ToString(), ddlserviceoffice.SelectedItem.Value.ToString());
        }
        /// <summary>
        /// It is used when ddlserviceoffice change value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlserviceoffice_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Looks up the chosen employee's department through /getemployeedept and selects the
        /// matching service office, or falls back to the "Select" placeholder when the answer is
        /// empty or not in the list.
        /// </summary>
        protected void ddlExtendEmployee_SelectedIndexChanged(object sender, EventArgs e)
        {
            string serviceCenter = string.Empty;
            ddlserviceoffice.ClearSelection();
            try
            {
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                //This should pass employee no
                inputParameters.Add("empid", ddlExtendEmployee.SelectedItem.Value.ToString());
                inputParameters.Add("company", ddlDefaultCompany.SelectedItem.Value.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/getemployeedept");
                string output = apiRequest.MakeRequest();

                if (output != "")
                {
                    serviceCenter = JSONHelper.JsonDeserialize<String>(output);
                }
                else
                {
                    serviceCenter = null;
                }


                // FindByValue returns null for a missing value, and IndexOf(null) gives -1, so
                // this check confirms that the item exists before selecting it.
                if (serviceCenter != null && serviceCenter != "" && ddlserviceoffice.Items.IndexOf(ddlserviceoffice.Items.FindByValue(serviceCenter)) != -1)
                {
                    ddlserviceoffice.Items.FindByValue(serviceCenter).Selected = true;
                }
                else
                {
                    // Relies on BindServiceCenters having inserted the "Select" placeholder item.
                    ddlserviceoffice.Items.FindByText("Select").Selected = true;
                }
            }

            catch (Exception)
            {
            }
        }
         
       
        protected void ddlEditions_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion



        ///*********************************************Binding "DropDown lists" with values***************************************/
        #region "Binding Dropdown Methods"
        /// <summary>
        /// Used
        /// </summary>
        private void BindCompanyList()
        {
            try
            {
                

                // A missing session user becomes an empty UserInfo so the request can still be
                // built; the same guard appears in the other bind methods.
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }

                List<string> lstCompanies = new List<string>();
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("dealercode", currentuser.DealerCode.ToString()); 
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                // Company names come from the application service. Each name is used as both text
                // and value, and the items are appended without clearing the list first.
                RestClient apiRequest = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, param, "/companylist");
                string output = apiRequest.MakeRequest();
                if (output != "")
                {
                    lstCompanies = JSONHelper.JsonDeserialize<List<string>>(output);
                }
                else
                {
                    lstCompanies = null;
                }

                if (lstCompanies != null)
                {
                    foreach (string name in lstCompanies)
                    {
                        ddlDefaultCompany.Items.Add(new ListItem(name, name));
                    }
                }
            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);

            }
        }
        /// <summary>
        /// Used
        /// </summary>
        private void BindUserRoles()
        {
            try
            {
                // role is only given a default instance here; the request below does not read it.
                if (role == null)
                {
                    role = new UserRole();
                }

                List<UserRole> lstUserRoles = new List<UserRole>();
                List<WhereClause> lstWhereClause = new List<WhereClause>();
                WhereClauseList whereClauseList = new WhereClauseList();
                WhereClause whereClause = null;

                // A single filter on R.IsActive = 1 limits the list to active roles; "R.RoleId
                // desc" lists the newest role ids first.
                whereClause = new WhereClause();
                whereClause.Key = "R.IsActive";
                whereClause.Value = "1";
                lstWhereClause.Add(whereClause);

                whereClauseList.whereclauselist = lstWhereClause.ToArray();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(whereClauseList));
                inputParameters.Add("orderby", "R.RoleId desc");

                // Removes any quote that directly follows a closing brace in the serialized body,
                // which affects the where-clause JSON embedded as a string value.
                param = JSONHelper.DictionaryToJson(inputParameters).Replace("}\"", "}");
                RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/roles");
                string output = apiRequest.MakeRequest();
                if (output != "")
                {
                    lstUserRoles = JSONHelper.JsonDeserialize<List<MELNELIN.eInspection.Entities.UserRole>>(output);
                }
                else
                {
                    lstUserRoles = null;
                }

                if (lstUserRoles != null)
                {
                    for (int i = 0; i < lstUserRoles.Count; i++)
                    {
                        // Items show RoleName and carry RoleId as their value, which Page_Load
                        // matches against user.RoleId.
                        ddlRole.Items.Add(new ListItem(lstUserRoles[i].RoleName, lstUserRoles[i].RoleId.ToString()));
                    }
                }


            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);

            }
        }
        /// <summary>
        /// Used
        /// </summary>
        private void BindServiceCenters(string company)
        {
            try
            {
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }

                List<ServiceCenter> lstServiceCenter = null;
                // The single company is wrapped in a list and sent as a serialized JSON array
                // inside the companylist parameter.
                List<string> lstcompany = new List<string>()  
                {  
                   company
                }; 
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("extendemployeeid", "");
                inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(lstcompany));
                param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient apiRequest = new RestClient(Constants.TEMPLATE_SVC_EP, HttpVerb.POST, param, "/servicecenter");
                string output = apiRequest.MakeRequest();
                if (output != "")
                {
                    lstServiceCenter = JsonConvert.DeserializeObject<List<ServiceCenter>>(output);
                }
                else
                {
                    lstServiceCenter = null;
                }

                // The list is replaced only when the service returns data; an empty response
                // leaves the previous items in place.
                if (lstServiceCenter != null)
                {
                    ddlserviceoffice.Items.Clear();
                    // The "Select" placeholder has an empty value and sits at index 0;
                    // ddlExtendEmployee_SelectedIndexChanged falls back to it by its text.
                    ddlserviceoffice.Items.Add(new ListItem("Select", ""));
                    foreach (ServiceCenter center in lstServiceCenter)
                    {
                        // Each ServiceCenter shows Value as its text and uses Key as the item
                        // value, which is the code sent as servicecentercode.
                        ddlserviceoffice.Items.Add(new ListItem(center.Value, center.Key));
                    }
                }
            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);

            }
        }
      
        /// <summary>
        /// Used
        /// </summary>
        private void BindCompanyEmployees(string company, string serviceoffice)
        {
            try
            {
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }
             
                List<ExtendEmployee> lstExtendEmployee = new List<ExtendEmployee>();
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());

                // An empty service office code is sent unchanged; how the service treats it
                // decides which employees come back.
                inputParameters.Add("servicecentercode", serviceoffice);
                inputParameters.Add("companyname", company);

                param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/extendemployees");
                string output = apiRequest.MakeRequest();

                if (output != "")
                {
                    lstExtendEmployee = JSONHelper.JsonDeserialize<List<ExtendEmployee>>(output);
                }
                else
                {
                    lstExtendEmployee = null;
                }

                if (lstExtendEmployee != null)
                {
                    ddlExtendEmployee.Items.Clear();
                    // Same placeholder pattern as the service offices: "Select" with an empty
                    // value, then one item per employee keyed by EmployeeNo.
                    ddlExtendEmployee.Items.Add(new ListItem("Select", ""));
                    foreach (ExtendEmployee employee in lstExtendEmployee)
                    {
                        ddlExtendEmployee.Items.Add(new ListItem(employee.EmployeeName, employee.EmployeeNo));
                    }
                }
            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);

            }
        }
       
        #endregion



        ///*********************************************Error, Success, Clear methods***************************************/
        #region "Error, Success, Clear methods"
        /// <summary>
        /// Used
        /// </summary>
        /// <param name="savedUser"></param>
        private void ShowErrorMessage(List<string> savedUser)
        {
            // Builds an HTML message: the text and code are HTML-encoded, while the surrounding
            // breaks and spacing stay as markup. With fewer than three entries, the code is shown
            // as a blank.
            try
            {
                
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = "Northwind License Manager was unable to execute your request for the following reason:"
                    + "<br>&nbsp&nbsp&nbsp Error Code:" + ((savedUser.Count > 2) ? HttpUtility.HtmlEncode(savedUser[2]) : " ") + "" 
                    + "<br>&nbsp&nbsp&nbspDescription: " + HttpUtility.HtmlEncode(savedUser[1]) + ". <br>&nbsp&nbsp&nbspPlease contact Northwind eCare Support to fix this problem. Please mention the above error code and description in your eCare ticket.";
            }
            catch (Exception ex)
            {

                ExceptionHandler.LogException(ex);
            }

        }
        /// <summary>
        /// Shows a single message in the same box, HTML-encoded in full.
        /// </summary>
        private void ShowErrorMessage(string errormessage)
        {
            try
            {
                
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = HttpUtility.HtmlEncode(errormessage);
                
            }
            catch (Exception ex)
            {
                
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Used
        /// </summary>
        /// <param name="successMessage"></param>
        private void ShowSuccessMessage(string successMessage)
        {
            // Uses the same message box as the error overloads, switched to the success class and
            // the check icon.
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception ex)
            {
                
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Used
        /// </summary>
        private void ClearSessionVariables()
        {
            // Clears only the mode, the edited id and the saved flag; the ImportUser flag and Warn
            // stay in the session.
            SessionHandler.CallFor = string.Empty; SessionHandler.EditedID = 0; SessionHandler.IsSaved = false;
        }
        #endregion
        /// <summary>
        /// For import user
        /// </summary>
        private void BindImportUserData()
        {
            // Copies the values the import picker left in the session into the form. The username,
            // name, email and UPN entries are then removed from the session so that a later load
            // does not read them again.
            txtUserName.Text = Convert.ToString(Session["IUUsername"]);

            txtFirstName.Text = Convert.ToString(Session["IUFirstName"]);
            txtLastName.Text = Convert.ToString(Session["IULastName"]);
            txtEmail.Text = Convert.ToString(Session["IUEmailId"]);
            txtUPNUsername.Value = Convert.ToString(Session["IUUPNUsername"]);
            txtSAMUsername.Value = Convert.ToString(Session["IUSAMUsername"]);
            Session["IUUsername"] = null;
            Session["IUFirstName"] = null;
            Session["IULastName"] = null;
            Session["IUEmailId"] = null;
            Session["IUUPNUsername"] = null;
            // Locks the imported username and runs the availability check at once, with null
            // arguments, which the handler never reads. This sets hdnValidUserName before the user
            // can press Save.
            txtUserName.Enabled = false;
            txtUserName_TextChanged(null, null);
        }

        /// <summary>
        /// For languages
        /// </summary>
        private void BindLanguages()
        {
            try
            {
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
                }

                    // Languages are read into this list. The items show ShowLanguageName and carry
                    // LanguageName as their value, which Page_Load matches against
                    // user.UserLanguage.
                    List<Language> lstCompanies = new List<Language>();
                    inputParameters = new Dictionary<string, string>();
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("userid", currentuser.UserId.ToString());
                    param = JSONHelper.DictionaryToJson(inputParameters);

                    RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/languages");
                    string output = apiRequest.MakeRequest();
                    if (output != "")
                    {
                        lstCompanies = JSONHelper.JsonDeserialize<List<Language>>(output);
                    }
                    else
                    {
                        lstCompanies = null;
                    }

                    if (lstCompanies != null)
                    {
                        // Rebuilds the list with a "Select" placeholder first, but only when the
                        // service returned data.
                        ddlLanguage.Items.Clear();
                        ddlLanguage.Items.Add(new ListItem("Select", ""));
                        foreach (Language language in lstCompanies)
                        {
                            ddlLanguage.Items.Add(new ListItem(language.ShowLanguageName, language.LanguageName));
                        }
                    }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }


        }
        /// <summary>
        /// Fills ddlEditions from the /Edition dictionary: each key becomes an item value and each
        /// value its display text. No placeholder is added, so the first edition is selected by
        /// default.
        /// </summary>
        private void BindEditions()
        {
            try
            {
                if (currentuser == null)
                {
                    currentuser = new UserInfo();
        }

                Dictionary<string, string> dictEditions = new Dictionary<string, string>();
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient apiRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/Edition");
                string output = apiRequest.MakeRequest();
                if (output != "")
                {
                    dictEditions = JSONHelper.JsonDeserialize<Dictionary<string, string>>(output);
                }
                else
                {
                    dictEditions = null;
                }

                if (dictEditions != null)
                {
                    // Items are added in the order the deserialized dictionary enumerates them.
                    // Page_Load later selects the one whose key equals user.Edition.
                    ddlEditions.Items.Clear();
                    foreach (KeyValuePair<string, string> edition in dictEditions)
                    {
                        ddlEditions.Items.Add(new ListItem(edition.Value, edition.Key));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
    }
}
