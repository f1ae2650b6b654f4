/*
 * Creates or edits a role and sets which menus it can view. The role list page opens it and passes
 * the mode ("new" or "edit") and the role id through SessionHandler. On first load it fills the
 * menu grid with either all menus or the role's current menu map; in edit mode it also loads the
 * role name and description. Every data operation is a JSON POST to the user service, built from a
 * string dictionary that holds the current user's id and access token. Saving runs in a fixed
 * order: the role is saved first so its id is known, then each grid row's checkbox state is sent
 * as the role's menu map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.eSales.Entities;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eSales.Admin.UI.Web.App_Code;
namespace eSales.Admin.UI.Web
{
    public partial class frmRoleDetails : BasePage
    {
        /// <summary>
        /// Holds the JSON body of the latest service call; each private method overwrites it, so it
        /// carries nothing from one call to the next.
        /// </summary>
        string param = string.Empty;
        MenuInfo menu = new MenuInfo();
        UserRole role = new UserRole();
        UserInfo currentuser = new UserInfo();
        /// <summary>
        /// Rebuilt from empty at the start of each method that calls the service, so keys from an
        /// earlier request never end up in the next one.
        /// </summary>
        Dictionary<string, string> inputParameters = new Dictionary<string, string>();
        /// <summary>
        /// Instance fields are rebuilt on every request, so Page_Load re-reads this from the
        /// session each time; btnSave_Click depends on that having run first.
        /// </summary>
        string callFor = string.Empty;
        int id = 0;

        #region ControlEvents
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both values come from the session on every request, postbacks included, because the
            // event handlers below use them.
            currentuser = SessionHandler.CurrentUser;
            callFor = SessionHandler.CallFor;
            try
            {
                // The grid and text boxes keep their values across postbacks through view state,
                // so binding happens only on the first request; rebinding on a postback would
                // discard the user's checkbox changes before btnSave_Click reads them.
                if (!IsPostBack)
                {
                    if (callFor == "new")
                    {
                        BindMenus();
                    }
                    else if (callFor == "edit")
                    {
                        id = Convert.ToInt32(SessionHandler.EditedID);
                        BindRoleMenuMap(id);
                        BindRole(id);
                        // An existing role's name can't be changed here, and
                        // txtRoleName_TextChanged checks for duplicates only in "new" mode.
                        txtRoleName.Enabled = false;
                    }
                }
                // The script literals are added on every request, postbacks included, because
                // dynamically added controls are not kept between requests.
                if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                {
                    this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                    this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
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
                // A grid with no rows, or with no ticked checkbox, stops here and nothing is sent
                // to the service.
                if (!IsValidData())
                {
                    ShowErrorMessage("Please provide access rights to at least one module.");
                    return;
                }

                int editedId = 0;
                if (callFor == "new")
                {
                    editedId = 0;

                    // hdnValidRoleName is "true" only after txtRoleName_TextChanged found the name
                    // unused. A "false" value ends the save quietly, leaving the duplicate-name
                    // message already shown. A value that isn't a boolean string makes
                    // Convert.ToBoolean throw, and the catch below logs it.
                    if (!Convert.ToBoolean(hdnValidRoleName.Value))
                        return;
                }
                else if (callFor == "edit")
                {
                    editedId = Convert.ToInt32(SessionHandler.EditedID);
                }

                // A new role is sent with id 0 and comes back with the id the service returns (for
                // example 0 becomes 17). The menu map rows are saved against that id. If the
                // response is empty, the id passed in is kept.
                editedId = SaveRole(editedId);

                if (SaveRoleMenuMap(editedId))
                {
                    SessionHandler.IsSaved = true;
                    // When the edited role is the signed-in user's own role, the session's access
                    // list is updated row by row with the same checkbox values. This makes the new
                    // view rights apply in the current session without signing in again.
                    if (SessionHandler.CurrentUser.RoleId == editedId)
                    {
                        foreach (GridViewRow gr in grvRoleMenuMap.Rows)
                        {
                            CheckBox cb = (CheckBox)gr.FindControl("menuCheckBox");
                            Literal ltrMenuId = (Literal)gr.FindControl("litMenuId");
                            bool isView = cb.Checked;
                            
                            MenuInfo menu = SessionHandler.CurrentUser.AccessControlList.Where(a => a.MenuId == Convert.ToInt32(ltrMenuId.Text.ToString())).FirstOrDefault()
       ;                     menu.isView= isView;
                        }
                    }
                    // IsSaved tells frmRoleManagement to show its success message; passing false
                    // lets the request finish instead of aborting the thread.
                    Response.Redirect("frmRoleManagement.aspx", false);
                }
                else
                {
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
                // Resets the mode, the id and the saved flag, so the list page shows no success
                // message and the next visit here starts clean.
                ClearSessionVariables();
                Response.Redirect("frmRoleManagement.aspx", false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void txtRoleName_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // Reads the mode straight from the session and compares it without regard to case;
                // in edit mode the box is disabled and no check runs.
                if (SessionHandler.CallFor != null && SessionHandler.CallFor.ToLower() == "new")
                {
                    UserInfo currentUser = SessionHandler.CurrentUser;

                    inputParameters = new Dictionary<string, string>();

                    inputParameters.Add("userid", currentUser.UserId.ToString());
                    inputParameters.Add("accesstoken", currentuser.AccessToken);
                    inputParameters.Add("newRoleName", txtRoleName.Text);

                    param = JSONHelper.DictionaryToJson(inputParameters);
                  
                    // Service Call - Check Role Exists
                    RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/roleexist");
                    var roleExistResponse = _clientRequest.MakeRequest();
                    bool roleNameExists = false;

                    // An empty response counts as "name not found", so the name is treated as
                    // valid.
                    if (roleExistResponse != "")
                    {
                        roleNameExists = JSONHelper.JsonDeserialize<bool>(roleExistResponse);
                    }
                    else
                    {
                        roleNameExists = false;
                    }
                    // The result is stored in hdnValidRoleName so that btnSave_Click, on a later
                    // postback, can tell whether the name passed.
                    if (!roleNameExists)
                    {
                        divMessage.Visible = false;
                        hdnValidRoleName.Value = "true";
                        txtRoleDesc.Focus();
                    }
                    else
                    {
                        ShowErrorMessage("Role with same name already exists, Please enter different Role name");
                        hdnValidRoleName.Value = "false";
                        txtRoleName.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // The raw exception text is shown to the user as well as logged.
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        #endregion
        #region PrivateMethods

        /// <summary>
        /// Loads every menu for a new role. If the service returns an empty body, the grid isn't
        /// bound and stays empty, which makes IsValidData fail on save.
        /// </summary>
        private void BindMenus()
        {
            try
            {
                List<MenuInfo> listMenus = new List<MenuInfo>();
                inputParameters = new Dictionary<string, string>();

                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                // Service Call - Get Menus
                RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/menus");
                var menuResponse = _clientRequest.MakeRequest();

                if (menuResponse != "")
                {
                    listMenus = JSONHelper.JsonDeserialize<List<MenuInfo>>(menuResponse);
                }
                else
                {
                    listMenus = null;
                }
                if (listMenus != null)
                {
                    grvRoleMenuMap.DataSource = listMenus;
                    grvRoleMenuMap.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the role with isactive fixed to "true" and the current user as modifier. Returns
        /// the id from the service response, or roleid unchanged when the response is empty.
        /// Exceptions go back to btnSave_Click, which logs them.
        /// </summary>
        private int SaveRole(int roleid)
        {
            try
            {
              
                inputParameters = new Dictionary<string, string>();

                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("roleid", roleid.ToString());
                inputParameters.Add("rolename", txtRoleName.Text);
                inputParameters.Add("roledescription", txtRoleDesc.Text);
                inputParameters.Add("isactive", "true");
                inputParameters.Add("modifiedby", currentuser.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                // Service Call - Save Role
                RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/save");
                var roleResponse = _clientRequest.MakeRequest();

                if (roleResponse != "")
                {
                    roleid = JSONHelper.JsonDeserialize<int>(roleResponse);
                }
                return roleid;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one MenuInfo per grid row from the row's checkbox and its menu id and role-menu
        /// id literals, each stamped with the given role id, and sends them all as one list.
        /// Returns true once the request completes without an exception; any exception is rethrown
        /// to the caller.
        /// </summary>
        private bool SaveRoleMenuMap(int roleid)
        {
            bool blnSuccess = false;

            try
            {
                List<MenuInfo> menuList = new List<MenuInfo>();
                MenuInfoList infoList = new MenuInfoList();

                foreach (GridViewRow gr in grvRoleMenuMap.Rows)
                {
                    // Reassigns the class-level menu field for each row, so after the loop it
                    // refers to the last row's entry.
                    menu = new MenuInfo();
                    CheckBox cb = (CheckBox)gr.FindControl("menuCheckBox");
                    Literal ltrMenuId = (Literal)gr.FindControl("litMenuId");
                    Literal ltrRoleMenu = (Literal)gr.FindControl("litRoleMenuId");
                    menu.isView = cb.Checked;
                    menu.MenuId = Convert.ToInt32(ltrMenuId.Text.ToString());
                    menu.RoleId = roleid;
                    menu.ModifiedBy = currentuser.UserId;
                    menu.RoleMenuId = Convert.ToInt32(ltrRoleMenu.Text.ToString());
                    menuList.Add(menu);
                }
                infoList.menuinfolist = menuList.ToArray();

                inputParameters = new Dictionary<string, string>();

                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("menuinfolist", JSONHelper.JsonSerializer<MenuInfoList>(infoList));
                // The list is serialized on its own and then embedded as a string value; Replace
                // then turns every closing brace followed by a double quote into a bare brace,
                // across the whole body.
                param = JSONHelper.DictionaryToJson(inputParameters).Replace("}\"", "}");

                // Service Call - Save Role Menu Map
                RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/menu/setmap");
                var userResponse = _clientRequest.MakeRequest();

                blnSuccess = true;

            }
            catch (Exception)
            {
                blnSuccess = false;
                throw;
            }
            return blnSuccess;
        }

        /// <summary>
        /// Loads the role's existing menu map in edit mode. An empty response leaves the freshly
        /// created empty list in place, so the grid binds with no rows.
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

                // Service Call - Get Role Menu Map
                RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/role/menu/getmap");
                var menuResponse = _clientRequest.MakeRequest();

                if (menuResponse != "")
                {
                    menuList = JSONHelper.JsonDeserialize<List<MenuInfo>>(menuResponse);
                }
                if (menuList != null)
                {
                    grvRoleMenuMap.DataSource = menuList;
                    grvRoleMenuMap.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches roles filtered by a single where clause on R.RoleId, with empty paging and
        /// ordering values. Copies the first returned role's name and description into the text
        /// boxes; when no role matches, they stay blank.
        /// </summary>
        private void BindRole(int roleid)
        {
            try
            {
                //Setting Where clause
                List<WhereClause> listWhereClause = new List<WhereClause>();
                WhereClauseList list = new WhereClauseList();
                WhereClause whereClause = new WhereClause();
                whereClause.Key = "R.RoleId";
                whereClause.Value = roleid.ToString();
                listWhereClause.Add(whereClause);
                list.whereclauselist = listWhereClause.ToArray();
                List<UserRole> listRoles = new List<UserRole>();
                inputParameters = new Dictionary<string, string>();

                inputParameters.Add("accesstoken", currentuser.AccessToken);
                inputParameters.Add("userid", currentuser.UserId.ToString());
                inputParameters.Add("pagenumber", "");
                inputParameters.Add("pagesize", "");
                inputParameters.Add("orderby", "");
                inputParameters.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(list));

                // The same Replace as in SaveRoleMenuMap, applied here to the embedded
                // where-clause list.
                param = JSONHelper.DictionaryToJson(inputParameters).Replace("}\"", "}");

                // Service Call - Get Roles
                RestClient _clientRequest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/roles");
                var roleResponse = _clientRequest.MakeRequest();

                if (roleResponse != "")
                {
                    listRoles = JSONHelper.JsonDeserialize<List<UserRole>>(roleResponse);
                }
                else
                {
                    listRoles = null;
                }
                if (listRoles != null && listRoles.Count > 0)
                {
                    txtRoleName.Text = listRoles[0].RoleName;
                    txtRoleDesc.Text = listRoles[0].RoleDescription;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true as soon as one row's checkbox is ticked; zero rows, or rows with none
        /// ticked, give false.
        /// </summary>
        private bool IsValidData()
        {
            bool isValid = false;
            foreach (GridViewRow gr in grvRoleMenuMap.Rows)
            {
                //CheckBoxes
                if (((CheckBox)gr.FindControl("menuCheckBox")).Checked)
                {
                    isValid = true;
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Makes the message block visible and switches it to the error style with a cross icon;
        /// ShowSuccessMessage below uses the success style with a check icon.
        /// </summary>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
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

        /// <summary>
        /// Clears the three session values shared with frmRoleManagement, which sets them before
        /// redirecting here.
        /// </summary>
        private void ClearSessionVariables()
        {
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;
        }
        #endregion
    }
}
