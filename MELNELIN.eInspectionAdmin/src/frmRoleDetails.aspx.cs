/*
 * Backs an admin page that creates or edits a role and the menus it may view, sending JSON POST
 * requests to the user service. Page_Load reads the mode ("new" or "edit") and the edited id from
 * session. On first load it fills the menu grid and, in edit mode, the role name and description.
 * On save, IsValidData requires at least one ticked menu, SaveRole stores the role and yields its
 * id, and SaveRoleMenuMap sends one entry per grid row tagged with that id. In new mode,
 * txtRoleName_TextChanged checks the name against existing roles and writes the answer to a hidden
 * field that btnSave_Click reads.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net;
using MELNELIN.eInspection.Entities;
#endregion Using Directives

namespace MELNELIN.eInspectionAdmin
{
    public partial class frmRoleDetails : BasePage
    {
        /// <summary>
        /// Holds the last JSON request body built; every service method overwrites it just before
        /// its own call.
        /// </summary>
        string param = string.Empty;
        #region User Defined Variables
        MenuInfo menu;
        /// <summary>
        /// Replaced by the session user at the start of every Page_Load, before any handler below
        /// reads its token, id or name.
        /// </summary>
        UserInfo currentuser = new UserInfo();
        UserRole role;
        /// <summary>
        /// Compared against exactly "new" and "edit"; any other value binds nothing on load, and a
        /// save then skips the name check and posts role id 0.
        /// </summary>
        String callFor = string.Empty;
        Dictionary<string, string> inputParameters;
        int id;
        #endregion User Defined Variables

        #region Events
        /// <summary>
        /// Page_Load runs before the button and text-changed handlers on each postback. Each
        /// request gets a new page instance, so fields do not carry over, and currentuser and
        /// callFor are refilled from session here before those handlers use them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            currentuser = SessionHandler.CurrentUser;
            callFor = SessionHandler.CallFor;

            try
            {
                Page.Title = "eInspection - Role details";

                // Only the first load binds data; on postbacks the grid rows and checkbox states
                // come back from view state, and those are what IsValidData and SaveRoleMenuMap
                // read.
                if (Page.IsPostBack == false)
                {
                    if (callFor == "new")
                    {
                        BindMenus();
                    }
                    else if (callFor == "edit")
                    {
                        // The same edited id drives both requests, e.g. an EditedID of 7 loads the
                        // menu map and the role record for role 7.
                        id = Convert.ToInt32(SessionHandler.EditedID);
                        BindRoleMenuMap(id);
                        BindRole(id);
                        // The name is locked in edit mode, so the existence check in
                        // txtRoleName_TextChanged, which only runs for "new", is never needed
                        // there.
                        txtRoleName.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int roleid = 0;

                if (!IsValidData())
                {
                    ShowErrorMessage("Please provide access rights to at least one module.");
                    return;
                }

                if (callFor == "new")
                {
                    roleid = 0;
                    // The hidden field carries "true" or "false" from txtRoleName_TextChanged; on
                    // "false" the save stops here without a new message, since the check already
                    // showed one.
                    if (Convert.ToBoolean(this.hdnValidRoleName.Value) == false)
                        return;
                }
                else if (callFor == "edit")
                {
                    // Edit saves reuse the session id, so the service updates that role rather
                    // than creating one.
                    roleid = Convert.ToInt32(SessionHandler.EditedID);
                }


                // SaveRole returns its argument unchanged when the service replies with an empty
                // string or throws a non-service exception, and zero when the service call fails.
                roleid = SaveRole(roleid);

                // Zero means the service reported no saved role, or a new-role save never got an
                // id back; the menu rights are then saved for the role.
                if (roleid != 0 && SaveRoleMenuMap(roleid))
                {
                    SessionHandler.IsSaved = true;
                    // Passing false lets the page finish without ending the response through a
                    // thread abort, which the catch below would otherwise log.
                    Response.Redirect("RoleManagement.aspx", false);
                }
                else
                {
                    // Reached when SaveRole gave zero or SaveRoleMenuMap returned false.
                    ShowErrorMessage("Role details couldn't be saved, Please try again!");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets mode and id so the next visit to this page does not start with a stale
                // edit target.
                ClearSessionVariables();
                Response.Redirect("RoleManagement.aspx", false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Used in new mode: loads the menus the current user can assign, each posted request going
        /// to the user service with the path given as the last argument.
        /// </summary>
        private void BindMenus()
        {
            List<MenuInfo> menuList = new List<MenuInfo>();

            try
            {
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/menus");
                string result = client.MakeRequest();

                // An empty reply becomes null, so the grid is not bound and shows no rows, which
                // in turn makes IsValidData fail on save.
                if (result != "")
                {
                    menuList = JSONHelper.JsonDeserialize<List<MenuInfo>>(result);
                }
                else
                {
                    menuList = null;
                }

                if (menuList != null)
                {
                    grvRoleMenuMap.DataSource = menuList;
                    grvRoleMenuMap.DataBind();
                }
            }
            catch (WebException ex)
            {
                // Service errors are shown to the user; other exceptions are only logged.
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
                ShowErrorMessage(exception.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Posts the role with id 0 for a new role or the existing id for an edit, and returns the
        /// id the service sends back. For example, a new role whose reply is "42" returns 42, which
        /// SaveRoleMenuMap then stamps on every menu row.
        /// </summary>
        private int SaveRole(int roleid)
        {
            try
            {                               
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("roleid", roleid.ToString());
                inputParameters.Add("rolename", this.txtRoleName.Text);
                inputParameters.Add("roledescription", this.txtRoleDesc.Text);
                // The role is always saved as active, and both creator and modifier are set to the
                // current user name; which one the service keeps is up to it.
                inputParameters.Add("isactive", "true");
                inputParameters.Add("modifiedby", currentuser.UserName.ToString());
                inputParameters.Add("createdby", currentuser.UserName.ToString());

                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/save");
                string result = client.MakeRequest();

                if (result != "")
                {
                    roleid = JSONHelper.JsonDeserialize<int>(result);
                }
            }
            catch (WebException ex)
            {
                // The exception info is fetched but not shown, so the caller sees only the
                // returned id, which is zero here.
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
                roleid = 0;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

            return roleid;
        }

        /// <summary>
        /// Builds one MenuInfo per grid row, ticked or not, so unticked menus are sent too with
        /// isView false. It reuses the menu field for each row.
        /// </summary>
        private bool SaveRoleMenuMap(int roleid)
        {
            bool isaved = false;

            try
            {
                List<MenuInfo> menuList = new List<MenuInfo>();
                MenuInfoList menuinfolist = new MenuInfoList();

                foreach (GridViewRow row in grvRoleMenuMap.Rows)
                {
                    menu = new MenuInfo();

                    // These IDs must match the controls in the grid's row template; litRoleMenuId
                    // carries each row's existing mapping id from the bound data.
                    CheckBox isCheckbox = (CheckBox)row.FindControl("menuCheckBox");
                    Literal litMenuId = (Literal)row.FindControl("litMenuId");
                    Literal litRoleMenuId = (Literal)row.FindControl("litRoleMenuId");

                    menu.isView = isCheckbox.Checked;
                    menu.MenuId = Convert.ToInt32(litMenuId.Text.ToString());
                    menu.RoleId = roleid;
                    menu.CreatedBy = currentuser.UserName;
                    menu.ModifiedBy = currentuser.UserName;
                    menu.RoleMenuId = Convert.ToInt32(litRoleMenuId.Text.ToString());

                    menuList.Add(menu);
                }

                // Wrapping the array in MenuInfoList makes the serialized JSON an object holding a
                // menuinfolist array.
                menuinfolist.menuinfolist = menuList.ToArray();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("menuinfolist", JSONHelper.JsonSerializer<MenuInfoList>(menuinfolist));

                // The nested list JSON is added as a string value; the Replace drops every quote
                // that directly follows a closing brace, so a sequence like }" becomes }.
                param = JSONHelper.DictionaryToJson(inputParameters).Replace("}\"", "}");

                //Send inputParameters to serviecs
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/menu/setmap");
                string result = client.MakeRequest();
                // Success means only that the request returned without an exception; the reply
                // text is not inspected.
                isaved = true;

            }
            catch (WebException ex)
            {
                // The error details are fetched but not shown; the false result leads
                // btnSave_Click to its generic failure message.
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
                isaved = false;
            }
            catch (Exception ex)
            {
                isaved = false;
                ExceptionHandler.LogException(ex);
            }

            return isaved;
        }

        /// <summary>
        /// Used in edit mode. Unlike BindMenus, an empty reply leaves an empty list that is still
        /// bound, so the grid is cleared rather than left unbound.
        /// </summary>
        private void BindRoleMenuMap(int roleid)
        {
            try
            {
                List<MenuInfo> menuList = new List<MenuInfo>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("roleid", roleid.ToString());

                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/menu/getmap");
                string result = client.MakeRequest();

                if (result != "")
                {
                    menuList = JSONHelper.JsonDeserialize<List<MenuInfo>>(result);
                }

                if (menuList != null)
                {
                    grvRoleMenuMap.DataSource = menuList;
                    grvRoleMenuMap.DataBind();
                }
            }
            catch (WebException ex)
            {
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Fetches roles filtered by a single where clause on R.RoleId with empty paging and
        /// ordering, and fills the text boxes from the first match.
        /// </summary>
        private void BindRole(int roleid)
        {
            try
            {
                List<WhereClause> list = new List<WhereClause>();
                WhereClauseList whereclauselist = new WhereClauseList();
                WhereClause where = new WhereClause();
                where.Key = "R.RoleId";
                where.Value = roleid.ToString();
                list.Add(where);
                whereclauselist.whereclauselist = list.ToArray();

                List<UserRole> roleList = new List<UserRole>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("pagenumber", "");
                inputParameters.Add("pagesize", "");
                inputParameters.Add("orderby", "");
                inputParameters.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(whereclauselist));

                // Same quote stripping as in SaveRoleMenuMap, so the where clause list reaches the
                // service as nested JSON.
                param = JSONHelper.DictionaryToJson(inputParameters).Replace("}\"", "}");
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/roles");
                string result = client.MakeRequest();

                if (result != "")
                {
                    roleList = JSONHelper.JsonDeserialize<List<UserRole>>(result);
                }
                else
                {
                    roleList = null;
                }

                // No match leaves the text boxes as they were; extra matches are ignored.
                if (roleList != null && roleList.Count > 0)
                {
                    this.txtRoleName.Text = roleList[0].RoleName;
                    this.txtRoleDesc.Text = roleList[0].RoleDescription;
                }
            }
            catch (WebException ex)
            {
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Returns true as soon as one row is ticked; an empty grid returns false, which blocks the
        /// save.
        /// </summary>
        private bool IsValidData()
        {
            bool isValid = false;

            foreach (GridViewRow row in grvRoleMenuMap.Rows)
            {
                CheckBox isCheckbox = (CheckBox)row.FindControl("menuCheckBox");

                if (isCheckbox.Checked)
                {
                    isValid = true;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        ///  This method is used to shpw the provided error message on error block for failure operation
        /// </summary>
        /// <param name="errorMessage">error message</param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Display message block 
                divMessage.Visible = true;

                // Set css to display error message block 
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");

                // Set icon image and css for error message block
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");

                // Set error message 
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// This method is used to show the provided success message on message block for success operation
        /// </summary>
        /// <param name="successMessage">success message</param>
        private void ShowSuccessMessage(string successMessage)
        {
            try
            {

                // Display message block 
                divMessage.Visible = true;

                // Set css to display success message block 
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");

                // Set icon image and css for sucess message block
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");

                // Set success message 
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        #endregion Methods

        #region User Defined Methods

        /// <summary>
        /// Resets the three session values this page reads; the save path sets IsSaved to true
        /// instead of clearing it.
        /// </summary>
        private void ClearSessionVariables()
        {
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;
        }

        #endregion User Defined Methods

        /// <summary>
        /// Runs on the text box's postback and only in new mode. Here the mode is compared
        /// case-insensitively through ToLower, unlike the exact match in Page_Load.
        /// </summary>
        protected void txtRoleName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (SessionHandler.CallFor != null && SessionHandler.CallFor.ToLower() == "new")
                {
                    UserInfo user = SessionHandler.CurrentUser;
                    inputParameters = new Dictionary<string, string>();
                    inputParameters.Add("userid", user.UserId.ToString());
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("newRoleName", this.txtRoleName.Text);

                    param = JSONHelper.DictionaryToJson(inputParameters);
                    RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/roleexist");
                    string result = client.MakeRequest();

                    // A true reply means a role with that name exists; an empty reply is treated
                    // as the name being free.
                    bool flag = false;

                    if (result != "")
                    {
                        flag = JSONHelper.JsonDeserialize<bool>(result);
                    }
                    else
                    {
                        flag = false;
                    }

                    if (!flag)
                    {
                        this.divMessage.Visible = false;
                        // The value written here is what btnSave_Click converts to decide whether
                        // a new role may be saved.
                        this.hdnValidRoleName.Value = "true";
                        this.txtRoleDesc.Focus();
                    }
                    else
                    {
                        ShowErrorMessage("Role with same name already exists, Please enter different Role name");
                        this.hdnValidRoleName.Value = "false";
                        this.txtRoleName.Focus();
                    }
                }
            }
            catch (WebException ex)
            {
                ExceptionInfo exception = ExceptionHandler.GetExceptionInfo(ex);
                ShowErrorMessage(exception.ExceptionMessage);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one shows the raw exception message to the user
                // as well as logging it.
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
    }
}
