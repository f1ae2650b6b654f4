/*
 * Lists active users in a server-paged, sortable grid filtered by role, user name and full name,
 * and lets an admin add, edit, import or delete users or resend a registration email. Each listing
 * goes through BindUsers, which builds a where-clause list and posts it with the current user's id
 * and access token to the user service at /user/get. It then binds the result and lets
 * SetPageContext size the pager and the record-count text. Sort column and direction live in
 * ViewState, while add, edit and import only set SessionHandler.CallFor (and EditedID) and
 * redirect to frmUserDetails.aspx.
 */
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eSales.Admin.UI.Web.UserControls;

namespace eSales.Admin.UI.Web
{
    public partial class frmUserManagement : App_Code.BasePage
    {
        /// <summary>
        /// Column key sent in orderby and matched against each grid column's SortExpression. It is
        /// kept in ViewState so it survives postbacks, and it is empty until Page_Load seeds it
        /// with U.UserName.
        /// </summary>
        public string SortExpression
        {
            get
            {
                return ViewState["SortExpression"] as string ?? string.Empty;
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }
        /// <summary>
        /// Either ASC or DESC, appended after SortExpression in orderby. It falls back to DESC when
        /// ViewState has no entry, though first load stores ASC.
        /// </summary>
        private string SortDirection
        {
            get
            {
                return ViewState["SortDirection"] as string ?? "DESC";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Both message panels are hidden on every request, so a message shows only on the
                // request that sets it.
                divMessage.Visible = false;
                divWarning.Visible = false;
                //Event handler for paging control
                ucPaging.PageIndexChanged = new EventHandler<PageChangedEventArgs>(grvUserList_PageIndexChanging);
                // The pager delegate above is reassigned on every request, postbacks included, so
                // a page change from ucPaging reaches grvUserList_PageIndexChanging. Everything
                // below runs on first load only, and postbacks rely on ViewState for the dropdown
                // items, sort state and grid.
                if (!IsPostBack)
                {
                    // IsSaved marks a return after a save. The session keys are cleared first so
                    // the flag and edit state do not carry into later visits, then either the
                    // pending warning or a generic success message is shown.
                    if (App_Code.SessionHandler.IsSaved == true)
                    {
                        ClearSessionVariables();
                        if (App_Code.SessionHandler.Warn != null && App_Code.SessionHandler.Warn != "")
                        {
                            ShowWarningMessage(App_Code.SessionHandler.Warn);
                            // Blanked after display so the same warning is not shown again on a
                            // later return.
                            App_Code.SessionHandler.Warn = "";
                        }
                        else
                        {
                            ShowSuccessMessage("User details saved successfully");
                        }
                    }
                    //Bind User Roles
                    BindRoles();

                    // Sort state has to be set before BindUsers, since its orderby is built from
                    // these two values; first load sorts by user name ascending.
                    SortExpression = "U.UserName";
                    SortDirection = "ASC";
                    //Bind User Details
                    BindUsers();
                    // Load application Configurations
                    GetApplicationConfigurations();
                    // Run the analytics script setup in web.config if analytics script enabled
                    if (App_Code.SessionHandler.AppConfigs != null && App_Code.SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                    {
                        // The configured script text is added as literal markup to the head and to
                        // the end of the page's control tree. This depends on
                        // GetApplicationConfigurations, called just before, having refreshed
                        // AppConfigs for this session.
                        this.Page.Header.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
                    }
                    // SSO Configurations
                    if (App_Code.SessionHandler.AppConfigs != null && App_Code.SessionHandler.AppConfigs.AuthenticationType.ToLower().Contains("ad"))
                    {
                        // Any authentication type whose lowercase form contains ad switches the
                        // page to importing directory users and hides manual add. Exactly azuread,
                        // in any letter case, gets the Azure label and every other match gets the
                        // plain AD label; with AppConfigs null the manual add link shows instead.
                        lnkImportADUser.Visible = true;
                        lnkAddMe.Visible = false;
                        if (App_Code.SessionHandler.AppConfigs.AuthenticationType.ToLower().Equals("azuread"))
                        {
                            ltrImportADUser.Text = "Import Azure AD User";
                        }
                        else
                        {
                            ltrImportADUser.Text = "Import AD User";
                        }
                    }
                    else
                    {
                        lnkImportADUser.Visible = false;
                        lnkAddMe.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs exception and redirect to error page
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        #region User Binding
        /// <summary>
        /// This method binds User details to grid
        /// </summary>
        private void BindUsers()
        {
            try
            {
                //Create a new Where Clause for user list
                List<WhereClause> whereClauseList = new List<WhereClause>();
                WhereClauseList whereClauseObj = new WhereClauseList();
                WhereClause whereClause = null;
                // Index 0 is the placeholder item BindRoles inserts, so the role filter is added
                // only for a real role. An empty list gives index -1 and also skips it.
                if (drpRoleList.SelectedIndex > 0)
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.RoleId";
                    whereClause.Value = drpRoleList.SelectedValue;
                    whereClauseList.Add(whereClause);
                }

                if (txtUserName.Text != string.Empty)
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.UserName";
                    // Single quotes are doubled before sending, so O'Neil goes out as O''Neil; the
                    // full-name filter below does the same.
                    whereClause.Value = txtUserName.Text.Replace("'", "''");
                    whereClauseList.Add(whereClause);
                }
                if (txtboxSrchbyFullname.Text != string.Empty)
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.Name";
                    whereClause.Value = txtboxSrchbyFullname.Text.Replace("'", "''");
                    whereClauseList.Add(whereClause);
                }
                // The active flag is always appended, so only users with IsActive 1 are requested,
                // even when no other filter is set.
                whereClause = new WhereClause();
                whereClause.Key = "U.IsActive";
                whereClause.Value = "1";
                whereClauseList.Add(whereClause);
                whereClauseObj.whereclauselist = whereClauseList.ToArray();
                //Collecting page number,page size and sort expression
                //Set the page size 
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                // The pager and the grid both take their size from ddlPageSize, whose value must
                // parse as an integer; the same text is sent as pagesize.
                grvUserList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);

                // Relies on a current user in session; its id and access token go with every
                // service call on this page.
                UserInfo lUserInfo = App_Code.SessionHandler.CurrentUser;

                // Create a dictionary of input parameters
                System.Collections.Generic.Dictionary<string, string> lDictionary = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "userid", lUserInfo.UserId.ToString() },
                    { "accesstoken", lUserInfo.AccessToken.ToString() },
                    { "pagenumber", ucPaging.CurrentPage.ToString() },
                    { "pagesize",  ddlPageSize.SelectedValue},
                    { "whereclause", JSONHelper.JsonSerializer<WhereClauseList>(whereClauseObj) },
                    { "orderby", SortExpression + " "+ SortDirection }
                };

                List<UserInfo> lUserList = null;
                // Removes each double quote that directly follows a closing brace in the
                // serialized request; no other request on this page gets this step.
                string lInputJSON = JSONHelper.DictionaryToJson(lDictionary).Replace("}\"", "}");

                RestClient lRestClient = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, lInputJSON, "/user/get");
                string lJSONResult = lRestClient.MakeRequest();

                // A blank response leaves the list null, which binds an empty grid and sets the
                // total to zero.
                if (lJSONResult != "")
                {
                    lUserList = JSONHelper.JsonDeserialize<List<UserInfo>>(lJSONResult);
                }
                else
                {
                    lUserList = null;
                }

                if (lUserList != null && lUserList.Count > 0)
                {
                    // The count across all pages comes from the first item's TotalRecords, not
                    // from lUserList.Count.
                    ucPaging.TotalCount = lUserList[0].TotalRecords;
                }
                else
                {
                    ucPaging.TotalCount = 0;
                }

                grvUserList.DataSource = lUserList;
                grvUserList.DataBind();
                // SetPageContext must run after TotalCount is set, since it derives pager
                // visibility and the record range from it.
                SetPageContext();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Paging context
        /// <summary>
        /// This method sets the page navigation context.
        /// </summary>
        private void SetPageContext()
        {
            try
            {
                if (ucPaging.TotalCount > 0)
                {
                    // The pager shows only when the records exceed one page; otherwise it is
                    // hidden and set back to page 1. For example, 7 records at size 10 gives
                    // Displaying 1 to 7 of 7 records.
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                        ucPaging.Visible = true;
                    else
                    {
                        ucPaging.Visible = false;
                        //Set To page one
                        ucPaging.CurrentPage = 1;
                    }
                    litDisplayMsg.Visible = true;
                    ddlPageSize.Visible = true;

                    if (ucPaging.CurrentPage == 1)
                    {
                        // On page 1 the range runs from 1 to the smaller of PageSize and
                        // TotalCount: 45 records at size 10 gives Displaying 1 to 10 of 45
                        // records.
                        litDisplayMsg.Text = "Displaying " + (((ucPaging.CurrentPage - 1) * ucPaging.PageSize) + 1).ToString() + " to " + (((ucPaging.CurrentPage) * ucPaging.PageSize) > ucPaging.TotalCount ? (ucPaging.TotalCount) : ((ucPaging.CurrentPage) * ucPaging.PageSize)).ToString() + " of " + ucPaging.TotalCount.ToString() + " records";
                    }
                    else
                    {
                        decimal actualpages = (decimal)ucPaging.TotalCount;
                        int toPage = 0;
                        int currentpage = ucPaging.CurrentPage;
                        int totalpages = Convert.ToInt32(Math.Ceiling(actualpages / ucPaging.PageSize));
                        // If the current page is beyond the last page, the local copy is stepped
                        // back once, while ucPaging.CurrentPage keeps its value. With 45 records
                        // at size 10 there are 5 pages, so page 6 is shown as page 5.
                        if (currentpage > totalpages)
                            currentpage = currentpage - 1;
                        // A full page ends at PageSize times the page number, and a short last
                        // page ends at the earlier pages plus the remainder. With 45 records, size
                        // 10 and page 5 this gives 40 + 5 = 45, so Displaying 41 to 45 of 45
                        // records; with 50 records page 5 is full and ends at 50.
                        if (ucPaging.TotalCount >= (ucPaging.PageSize * currentpage))
                            toPage = ucPaging.PageSize * currentpage;
                        else
                            toPage = ucPaging.TotalCount > (ucPaging.PageSize * currentpage) ? ucPaging.TotalCount : ((ucPaging.PageSize * (currentpage - 1)) + (ucPaging.TotalCount % ucPaging.PageSize));

                        int FromPage = (ucPaging.PageSize * (currentpage - 1)) + 1;

                        // actualpages holds the record count as a decimal built from an integer,
                        // so a count such as 45 prints without a fraction.
                        litDisplayMsg.Text = "Displaying " + FromPage.ToString() + " to " + toPage.ToString() + " of " + actualpages.ToString() + " records";
                    }
                }
                else
                {
                    // With no records, the pager, the range text and the page-size selector are
                    // hidden together.
                    ucPaging.Visible = false;
                    litDisplayMsg.Visible = false;
                    ddlPageSize.Visible = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// This method provides the sort expression to be displayed besides the columns
        /// </summary>
        /// <returns>
        /// Return current column index
        /// </returns>
        private int GetSortColumnIndex()
        {

            // Iterate through the Columns collection to determine the index
            // of the column being sorted.
            try
            {
                // Returns the index of the first column whose non-empty SortExpression equals the
                // stored key, and -1 when no column carries that key. Columns without a sort key
                // are skipped.
                foreach (DataControlField field in grvUserList.Columns)
                {
                    if (field.SortExpression.Equals(string.Empty) == false)
                    {
                        if (field.SortExpression == SortExpression)
                        {
                            return grvUserList.Columns.IndexOf(field);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return -1;
        }
        #endregion

        #region Show Sort Image
        /// <summary>
        /// Displays a string for sorting that indicates the sort direction for a column. 
        /// </summary>
        /// <param name="columnIndex">
        /// Index of sorting column
        /// </param>
        /// <param name="HeaderRow">
        /// Gridview header row
        /// </param>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                string sortimg = string.Empty;
                string imgAsc = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string imgDesc = " <i class=\"fa fa-caret-down fa-lg\"></i>";
                // Reads the ViewState entry directly rather than the SortDirection property, so it
                // relies on a direction having been stored, which first load and the sort handler
                // both do.
                if (ViewState["SortDirection"].ToString() == "ASC")
                {
                    sortimg = imgAsc;
                }
                else
                {
                    sortimg = imgDesc;
                }


                // The icon markup is appended to the text of the cell's first control, read as a
                // LinkButton, and a header cell without controls is left unchanged.
                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text += sortimg;
                }


            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Calling delegate to display the error message
        /// <summary>
        /// Calling delegate to display the error message
        /// </summary>
        /// <param name="errorMessage"></param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Error and success messages share divMessage and lblStatusMessage, so a later
                // call on the same request replaces the earlier message and its classes.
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
        /// <summary>
        /// Calling delegate to display the Success message
        /// </summary>
        /// <param name="successMessage"></param>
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
        #endregion

        #region Clear The Session Variables
        /// <summary>
        /// This method used to clear the session variables
        /// </summary>
        private void ClearSessionVariables()
        {
            // Resets the mode, edited id and saved flag that the add, edit and import handlers set
            // in the session.
            App_Code.SessionHandler.CallFor = string.Empty;
            App_Code.SessionHandler.EditedID = 0;
            App_Code.SessionHandler.IsSaved = false;
        }
        #endregion

        #region bind role
        /// <summary>
        /// Bind Roles to Drop Down.
        /// </summary>
        private void BindRoles()
        {
            try
            {
                // Roles are fetched unpaged: pagenumber and pagesize are 0, the where clause is
                // empty and the order is by RoleName.
                UserInfo lUserInfo = App_Code.SessionHandler.CurrentUser;

                // Create a dictionary of input parameters
                System.Collections.Generic.Dictionary<string, string> lDictionary = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "userid", lUserInfo.UserId.ToString() },
                    { "accesstoken", lUserInfo.AccessToken.ToString() },
                    { "pagenumber", "0" },
                    { "pagesize",  "0"},
                    { "whereclause", "" },
                    { "orderby", "RoleName" }
                };

                List<UserRole> lUserRoleList = null;
                string lInputJSON = JSONHelper.DictionaryToJson(lDictionary);

                RestClient lRestClient = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, lInputJSON, "/roles");
                string lJSONResult = lRestClient.MakeRequest();

                if (lJSONResult != "")
                {
                    lUserRoleList = JSONHelper.JsonDeserialize<List<UserRole>>(lJSONResult);
                }
                else
                {
                    lUserRoleList = null;
                }

                // The placeholder with value 0 goes first and the roles follow in service order,
                // so each role's list index is its position plus one. A blank response adds
                // nothing, not even the placeholder, and calling this again would insert a second
                // set.
                if (lUserRoleList != null)
                {
                    drpRoleList.Items.Insert(0, new ListItem("Search by Role Name", "0"));
                    for (int i = 0; i < lUserRoleList.Count; i++)
                    {
                        drpRoleList.Items.Insert(i + 1, new ListItem(lUserRoleList[i].RoleName, lUserRoleList[i].RoleId.ToString()));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        #region Get Application Configurations
        /// <summary>
        /// This method used to Get Application Configurations
        /// </summary>
        private void GetApplicationConfigurations()
        {
            try
            {
                UserInfo lUserInfo = App_Code.SessionHandler.CurrentUser;

                System.Collections.Generic.Dictionary<string, string> lDictionary = new System.Collections.Generic.Dictionary<string, string>
                                                                                {
                                                                                    { "userid", lUserInfo.UserId.ToString() },
                                                                                    { "accesstoken", lUserInfo.AccessToken.ToString() },
                                                                                };

                ApplicationConfig lAppConfig = null;
                string lInputJSON = JSONHelper.DictionaryToJson(lDictionary);

                RestClient lRestClient = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, lInputJSON, "/config/getconfig");
                string lJSONResult = lRestClient.MakeRequest();

                // The result is kept in the session for later requests. A blank response stores
                // null, which makes Page_Load skip the analytics scripts and show the manual add
                // link.
                if (lJSONResult != "")
                {
                    lAppConfig = JSONHelper.JsonDeserialize<ApplicationConfig>(lJSONResult);
                    App_Code.SessionHandler.AppConfigs = lAppConfig;
                }
                else
                {
                    App_Code.SessionHandler.AppConfigs = null;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        /// <summary>
        /// Display Warning Messages
        /// </summary>
        /// <param name="warnMessage"></param>
        private void ShowWarningMessage(string warnMessage)
        {
            try
            {
                // Uses its own panel, so a warning and a status message can show together. It
                // reuses the error-msg style, and unlike the other message helpers it logs
                // failures instead of rethrowing them.
                divWarning.Visible = true;
                divWarning.Attributes.Add("class", "error-msg mar-bot-10");
                warnStatusMsg.Attributes.Add("class", "fa fa-fw fa-exclamation-triangle fa-lg");
                lblWarning.Text = warnMessage;
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        #region Event Handlers
        #region For Sorting
        /// <summary>
        /// Event handler for sorting operation of the user grid  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Clicking the current sort column flips the direction, and any other column
                // starts ascending. From the first-load state U.UserName ASC, clicking a column
                // whose key is U.UserName gives DESC, and clicking it again gives ASC.
                if (SortExpression.ToString().CompareTo(e.SortExpression) == 0)
                {
                    if (SortDirection == "ASC")
                    {
                        SortDirection = "DESC";
                    }
                    else
                    {
                        SortDirection = "ASC";
                    }
                }
                else
                {
                    SortDirection = "ASC";
                }
                // Stored after the comparison, since the toggle needs the previous key; the pager
                // is not reset, so the grid is rebound on the same page.
                SortExpression = e.SortExpression;
                //Bind User details
                BindUsers();

            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);// Display the error page.
            }
        }
        #endregion

        #region For Paging
        /// <summary>
        /// Event args for paging operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                /* Getting the index of the selected Paging number  */
                int CurrentPageNumber = (sender as GridPagingControl).CurrentPage;
                // Page number, section and page size are copied from the raising paging control
                // into ucPaging before rebinding, because BindUsers sends ucPaging.CurrentPage as
                // pagenumber and ucPaging.PageSize drives SetPageContext.
                ucPaging.CurrentPage = CurrentPageNumber;
                /* Index of the page number section*/
                int CurrentSection = (sender as GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = CurrentSection;
                /* Index of the page size*/
                int PageSize = (sender as GridPagingControl).PageSize;
                ucPaging.PageSize = PageSize;
                grvUserList.PageSize = PageSize;
                // NewPageIndex is treated as one-based: page 3 sets the grid's zero-based index to
                // 2.
                grvUserList.PageIndex = e.NewPageIndex - 1;

                BindUsers();
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);// Display the error page.
            }
        }
        #endregion

        #region Event For Page size selected
        /// <summary>
        /// Event for Page size Selected Index change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Resets the pager before rebinding with the new size, as search and clear-all
                // also do.
                ucPaging.ResetPaging();
                if (ddlPageSize.SelectedValue != null)
                {
                    BindUsers();
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);// Display the error page.
            }
        }
        #endregion

        #region For RowDataBound
        /// <summary>
        /// Grid view row data bound event handler for user grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // The header row gets the direction arrow on the sorted column, and gets no
                    // arrow when no column matches the stored key.
                    int columnIndex = GetSortColumnIndex();
                    if (columnIndex != -1)
                    {
                        ShowSortImage(columnIndex, e.Row);
                    }
                }
                else if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Rows the service marks as not deletable get their selection box and edit
                    // link disabled, so they cannot be checked for btnDelete or opened for edit.
                    // Every data row then shows its UserCompanyList data key, which must hold a
                    // List<string>, as comma-joined text.
                    if (!((UserInfo)e.Row.DataItem).CanDelete)
                    {
                        CheckBox chkUser = e.Row.FindControl("chkUser") as CheckBox;
                        LinkButton lnkEditUser = e.Row.FindControl("lnkEditUser") as LinkButton;

                        chkUser.Enabled = false;
                        lnkEditUser.Enabled = false;
                    }

                    (e.Row.FindControl("litCompanyList") as Literal).Text = String.Join(",", (List<string>)((System.Collections.IDictionary)grvUserList.DataKeys[e.Row.RowIndex].Values)["UserCompanyList"]);
                    Literal litUserId = (Literal)e.Row.FindControl("litUserId");
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);// Display the error page.
            }
        }
        #endregion

        #region Evet for Send

        /// <summary>
        /// Mehtod To Resend the Registeration Email to the Selected User
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's CommandArgument carries the id of the user to email. The service
                // replies with a JSON boolean, and a blank reply counts as failure.
                Button btnSend = (System.Web.UI.WebControls.Button)sender;
                UserInfo lUserInfo = App_Code.SessionHandler.CurrentUser;
                bool lIsEmailSent = false;

                // Create a dictionary of input parameters
                System.Collections.Generic.Dictionary<string, string> lDictionary = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "userid", lUserInfo.UserId.ToString() },
                    { "accesstoken", lUserInfo.AccessToken.ToString() },
                    { "emailuserid", btnSend.CommandArgument }
                };

                string lInputJSON = JSONHelper.DictionaryToJson(lDictionary);

                RestClient lRestClient = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, lInputJSON, "/user/sendregemail");
                string lJSONResult = lRestClient.MakeRequest();

                if (lJSONResult != "")
                {
                    lIsEmailSent = JSONHelper.JsonDeserialize<bool>(lJSONResult);
                }
                else
                {
                    lIsEmailSent = false;
                }

                if (lIsEmailSent)
                {
                    ShowSuccessMessage("Registration email resent successfully");
                }
                else
                {
                    ShowErrorMessage("Registration email couldn't be resent, Please try again!");
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);// Display the error page.
            }
        }
        #endregion

        #region Event for btnUpdateGrid
        protected void btnUpdateGrid_Click(object sender, EventArgs e)
        {



        }
        #endregion

        #region Evet for Add new User

        /// <summary>
        /// Method To Add User
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkAddMe_ServerClick(object sender, EventArgs e)
        {
           
            // Only the mode is set before the hand-off; passing false to Redirect lets the rest of
            // the request finish instead of aborting the thread.
            App_Code.SessionHandler.CallFor = "new";
            Response.Redirect("frmUserDetails.aspx", false);
        }
        #endregion
        #region Event for Edit User
        /// <summary>
        /// Metod To Edit User 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkEditUser_Click(object sender, EventArgs e)
        {
            
            System.Web.UI.WebControls.LinkButton lnkEditUser = (System.Web.UI.WebControls.LinkButton)sender;
            App_Code.SessionHandler.CallFor = "edit";
            // CommandArgument must parse as an integer user id; anything else throws, and no
            // handler in this method catches it.
            App_Code.SessionHandler.EditedID = Convert.ToInt32(lnkEditUser.CommandArgument);
            Response.Redirect("frmUserDetails.aspx", false);
        }
        #endregion

        #region Event For Search
        /// <summary>
        /// Mehtod To search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // BindUsers reads the filters from the text boxes and dropdown, so a new search
                // resets the pager and the grid index first and lists from the first page.
                ucPaging.ResetPaging();
                grvUserList.PageIndex = 0;
                BindUsers();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Event For Clear All
        /// <summary>
        /// Mehtod To Clear All
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                txtboxSrchbyFullname.Text = "";
                txtUserName.Text = "";
                // Index 0 is the placeholder, which drops the role filter on the rebind below.
                drpRoleList.SelectedIndex = 0;
                ucPaging.ResetPaging();
                grvUserList.PageIndex = 0;
                BindUsers();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Event Handler for Importing User from Active Directory
        protected void lnkImportADUser_ServerClick(object sender, EventArgs e)
        {
            
            // Same hand-off as add, with the mode set to import.
            App_Code.SessionHandler.CallFor = "import";
            Response.Redirect("frmUserDetails.aspx", false);
        }
        #endregion

        #region Event for Delete
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string lUserId = string.Empty;
            string lUserName = string.Empty;
            string lSelectedIds = string.Empty;
            int count = 0;
            UserInfo lUserInfo = App_Code.SessionHandler.CurrentUser;

            // Seeded as status false and an empty message, so the error branch below has values
            // even if no reply is parsed; each parsed reply then replaces the whole list.
            List<string> lTransStatus = new List<string>();
            lTransStatus.Add("false");//Status
            lTransStatus.Add("");//ExceptionMessage
            // Each checked row is deleted by its own service call, using the values in its
            // litUserId and litUserName literals. A failure on one row is logged and the loop
            // moves on to the next row.
            foreach (GridViewRow row in grvUserList.Rows)
            {
                if (((CheckBox)row.FindControl("chkUser")).Checked == true)
                {
                    count = count + 1;
                    lUserId = ((Literal)row.FindControl("litUserId")).Text.Trim();
                    lUserName = ((Literal)row.FindControl("litUserName")).Text.Trim();
                    try
                    {
                        // Create a dictionary of input parameters
                        System.Collections.Generic.Dictionary<string, string> lDictionary = new System.Collections.Generic.Dictionary<string, string>
                        {
                            { "accesstoken", lUserInfo.AccessToken.ToString() },
                            { "userid", lUserInfo.UserId.ToString() },
                            { "selecteduserid", lUserId }
                        };
                        string lInputJSON = JSONHelper.DictionaryToJson(lDictionary);

                        RestClient lRestClient = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, lInputJSON, "/user/remove");
                        string lJSONResult = lRestClient.MakeRequest();

                        if (lJSONResult != null)
                        {
                            lTransStatus = lTransStatus = JSONHelper.JsonDeserialize<List<string>>(lJSONResult);
                            // The first element is read as an integer flag, where 1 means success.
                            // Each deleted user's name is appended with a trailing comma, giving
                            // userA,userB, after two deletions.
                            if (Convert.ToBoolean(Convert.ToInt32(lTransStatus[0])))
                            {
                                lSelectedIds = lSelectedIds + lUserName + ",";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        App_Code.ExceptionHandler.LogException(ex);// Display the error page.
                    }
                }
            }

            // count is the number of checked rows, not of deletions, so no checked row gives the
            // selection prompt.
            if (count == 0)
            {
                try
                {
                    ShowErrorMessage("Please select the User.");
                }
                catch (Exception ex)
                {
                    App_Code.ExceptionHandler.LogException(ex);// Display the error page.
                }
            }
            else
            {
                // One successful deletion is enough for the success message and a rebind;
                // otherwise the message comes from the last parsed reply, whose second element is
                // a description and third a code.
                if (lSelectedIds != "")
                {
                    ShowSuccessMessage("Selected Users deleted successfully.");
                    BindUsers();
                }
                else
                {
                    // An empty description gives the generic retry message.
                    if (lTransStatus[1] == "")
                    {
                        ShowErrorMessage("Selected Users not deleted successfully, Please try again!");
                    }
                    else
                    {
                        ShowErrorMessage("e-Fenrerix License Manager was unable to execute your request for the following reason: <br>&nbsp&nbsp&nbsp Error Code:" + lTransStatus[2] + ".<br>&nbsp&nbsp&nbspDescription: " + lTransStatus[1] + ". <br>&nbsp&nbsp&nbspPlease contact e-Fenrerix eCare Support to fix this problem. Please mention the above error code and description in your eCare ticket.");                        
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
