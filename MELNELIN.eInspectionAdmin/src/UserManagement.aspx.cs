/*
 * Lists the active users that share the signed-in user's dealer code in a grid that can be sorted
 * and paged, with filters for role, user name and full name. On first load it fills the role
 * dropdown, stores the application configuration in the session and then binds users. Later binds
 * go through BindUsers or btnSearch_Click; each builds a where-clause list, serializes it into a
 * JSON body and posts it to the user service's /user/get endpoint. Sort column and direction are
 * kept in ViewState, while the current user, the configuration and the values handed to
 * UserDetails.aspx are kept in SessionHandler. The pager's TotalCount comes from the first
 * returned record, and SetPageContext turns it into the range text. Add, import and edit actions
 * redirect to UserDetails.aspx; delete calls /user/remove once for each checked row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class frmUserManagement : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Maintain the sort order
        /// </summary>
        public string SortExpression
        {
            // Returns an empty string until a value is stored. It becomes the first half of the
            // orderby parameter, for example "U.UserName ASC", and GetSortColumnIndex matches it
            // against the grid columns' SortExpression values.
            get { return ViewState["SortExpression"] as string ?? string.Empty; }
            set { ViewState["SortExpression"] = value; }
        }

        /// <summary>
        /// Maintain the sort direction
        /// </summary>
        private string SortDirection
        {
            // Defaults to "DESC" when ViewState holds nothing. Because the value lives in
            // ViewState, grvUserList_Sorting can read the previous direction on a postback and
            // toggle it.
            get { return ViewState["SortDirection"] as string ?? "DESC"; }
            set { ViewState["SortDirection"] = value; }
        }

        /// <summary>
        /// Page load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Page.Title = "eInspection -User management";
                // Both message panels are hidden on every request, so a message from an earlier
                // postback does not carry over. Handlers later in the request make them visible
                // again when needed.
                divMessage.Visible = false;
                divWarning.Visible = false;

                // The pager handler is attached on every request, postbacks included, because
                // event subscriptions are not kept between requests. Without this, page changes on
                // the pager would not reach grvUserList_PageIndexChanging.
                ucPaging.PageIndexChanged += grvUserList_PageIndexChanging;
                if (!IsPostBack)
                {
                    // Runs only on first load because BindRoles appends items without clearing the
                    // list. Calling it on a postback would add a second set of roles next to the
                    // items restored from ViewState.
                    BindRoles();
                    // When the session flags a completed save, the flags are cleared first so the
                    // message appears only once. Then either the pending warning is shown and
                    // emptied, or the generic success text is shown.
                    if (SessionHandler.IsSaved)
                    {
                        ClearSessionVariables();
                        if (SessionHandler.Warn != null && SessionHandler.Warn != "")
                        {
                            ShowWarningMessage(SessionHandler.Warn);
                            SessionHandler.Warn = "";
                        }
                        else
                            ShowSuccessMessage("User details saved successfully");
                    }
                    // The default sort is set before the first bind, so the first query and the
                    // header caret both use user name ascending.
                    SortExpression = "U.UserName";
                    SortDirection = "ASC";
                    // Must run before BindUsers, which reads AppConfigs.IsPrincipalName to choose
                    // the user-name filter key. Exceptions from it reach this method's catch, so
                    // BindUsers and the link visibility are skipped in that case.
                    GetApplicationConfigurations();
                    BindUsers();
                    // When AD authentication is configured, only the import link is shown. A
                    // missing configuration falls through to the manual add link.
                    if (SessionHandler.AppConfigs != null && Convert.ToBoolean(SessionHandler.AppConfigs.ADAuthentication))
                    {
                        lnkImportADUser.Visible = true;
                        lnkAddMe.Visible = false;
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
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Bind the Users
        /// </summary>
        private void BindUsers()
        {
            // Builds the filters, requests one page from /user/get, replaces each user's edition
            // code with its display name, binds the grid and refreshes the paging text. Sorting,
            // paging, page-size changes, clearing filters and successful deletes all call it to
            // rebind.
            List<UserInfo> users = new List<UserInfo>();

            List<WhereClause> clauses = new List<WhereClause>();
            WhereClauseList whereClauses = new WhereClauseList();
            WhereClause clause = null;

            try
            {
                // CurrentUser supplies the dealer code, id and access token. If it is null, the
                // resulting exception is logged by the general catch and the grid keeps its
                // previous contents.
                UserInfo objUserInfo = SessionHandler.CurrentUser;

                // The active flag and the dealer code are always added, so only active users with
                // the current user's dealer code can be returned.
                clause = new WhereClause();
                clause.Key = "U.IsActive";
                clause.Value = "1";
                clauses.Add(clause);

                clause = new WhereClause();
                clause.Key = "U.DealerCode";
                clause.Value = objUserInfo.DealerCode;
                clauses.Add(clause);


                // Index 0 is the "Search by Role Name" placeholder added by BindRoles, so only a
                // real role adds a RoleId filter.
                if (drpRoleList.SelectedIndex > 0)
                {
                    clause = new WhereClause();
                    clause.Key = "U.RoleId";
                    clause.Value = drpRoleList.SelectedValue;
                    clauses.Add(clause);
                }

                //check if enterprise server  is configured  to use principal name
                if (SessionHandler.AppConfigs != null && Convert.ToBoolean(SessionHandler.AppConfigs.IsPrincipalName))
                {
                    // In principal-name mode this clause is added even when the text box is empty,
                    // whereas the user-name branch below skips an empty box.
                    clause = new WhereClause();
                    clause.Key = "U.PrincipalName";
                    clause.Value = txtboxSrchbyUsername.Text;
                    clauses.Add(clause);
                }
                else
                {
                    if (txtboxSrchbyUsername.Text != string.Empty)
                    {
                        clause = new WhereClause();
                        clause.Key = "U.UserName";
                        clause.Value = txtboxSrchbyUsername.Text;
                        clauses.Add(clause);
                    }
                }

                if (txtboxSrchbyFullname.Text != string.Empty)
                {
                    clause = new WhereClause();
                    clause.Key = "U.Name";
                    clause.Value = txtboxSrchbyFullname.Text;
                    clauses.Add(clause);
                }

                whereClauses.whereclauselist = clauses.ToArray();

                // The pager and the grid take their page size from the same dropdown, so the
                // pager's arithmetic matches the page the service returns.
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                grvUserList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);

                #region WEBSERVICE CALL

                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("userid", objUserInfo.UserId.ToString());
                inputParams.Add("accesstoken", objUserInfo.AccessToken.ToString());
                // CurrentPage starts at 1, as SetPageContext assumes when it shows "Displaying 1
                // to ...", so the page number sent here starts at 1.
                inputParams.Add("pagenumber", ucPaging.CurrentPage.ToString());
                inputParams.Add("pagesize", ddlPageSize.SelectedValue);
                inputParams.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(whereClauses));
                inputParams.Add("orderby", SortExpression + " " + SortDirection);

                // The Replace removes every quote that directly follows a closing brace, turning
                // ...}" into ...}. This affects the end of the embedded where-clause JSON inside
                // the request body.
                string jsonParams = JSONHelper.DictionaryToJson(inputParams).Replace("}\"", "}");
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/user/get");

                // An empty response leaves users null, which binds an empty grid and sets
                // TotalCount to 0.
                string jsonResponse = restClient.MakeRequest();
                if (jsonResponse != "")
                    users = JSONHelper.JsonDeserialize<List<UserInfo>>(jsonResponse);
                else
                    users = null;

                if (users != null && users.Count > 0)
                {
                    // Editions are fetched once per bind, and only when at least one user came
                    // back.
                    Dictionary<string, string> editions = getEditions();
                    // Each returned record carries the overall total, and the first record's value
                    // drives the pager. For example, a total of 45 with a page size of 10 gives 5
                    // pages.
                    ucPaging.TotalCount = users[0].TotalRecords;
                    for (int cnt = 0; cnt < users.Count; cnt++)
                    {
                        // A user with an Edition code that exists as a key in the map gets the
                        // mapped display name. A null or empty code, an unknown code or a null map
                        // all leave the column as "".
                        if (users[cnt].Edition != null && users[cnt].Edition != "")
                        {
                            // FirstOrDefault on a dictionary returns a default KeyValuePair whose
                            // string Key is null when nothing matches, so the null test on Key is
                            // the existence check.
                            if (editions != null && editions.FirstOrDefault(x => x.Key == users[cnt].Edition).Key != null)
                            {
                                users[cnt].Edition = editions.First(x => x.Key == users[cnt].Edition).Value;
                            }
                            else
                            {
                                users[cnt].Edition = "";
                            }
                        }
                        else
                        {
                            users[cnt].Edition = "";
                        }
                    }


                }
                else
                    ucPaging.TotalCount = 0;

                // DataBind raises grvUserList_RowDataBound for the header and for each data row.
                grvUserList.DataSource = users;
                grvUserList.DataBind();

                // Must come after TotalCount is set, because SetPageContext computes the range
                // text from it.
                SetPageContext();
                
                #endregion
            }
            catch (System.Net.WebException webex)
            {
                // Web exceptions go to GetExceptionInfo and all others are logged. In both cases
                // the grid keeps whatever it showed before.
                ExceptionHandler.GetExceptionInfo(webex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// SeT PaGE CONTEXT
        /// </summary>
        private void SetPageContext()
        {
            // Shows the pager only when the records span more than one page and writes the range
            // text. With no records, both the pager and the text are hidden.
            try
            {
                if (ucPaging.TotalCount > 0)
                {
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                        ucPaging.Visible = true;
                    else
                    {
                        ucPaging.Visible = false;
                        // When every record fits on one page, the current page is reset to 1 so
                        // the text starts at record 1.
                        ucPaging.CurrentPage = 1;
                    }

                    litDisplayMsg.Visible = true;
                    if (ucPaging.CurrentPage == 1)
                    {
                        // With a page size of 10 and TotalCount 7 this reads "Displaying 1 to 7 of
                        // 7 records". With TotalCount 25 it reads "Displaying 1 to 10 of 25
                        // records".
                        litDisplayMsg.Text = "Displaying " + (((ucPaging.CurrentPage - 1) * ucPaging.PageSize) + 1) + " to " + (ucPaging.CurrentPage * ucPaging.PageSize > ucPaging.TotalCount ? ucPaging.TotalCount : ucPaging.CurrentPage * ucPaging.PageSize) + " of " + ucPaging.TotalCount + " records";
                    }
                    else
                    {
                        decimal TotalCount = Convert.ToDecimal(ucPaging.TotalCount);
                        int toRecord = 0;
                        int Currentpg = ucPaging.CurrentPage;
                        // The last page is total divided by page size, rounded up. For example, 25
                        // records at 10 per page gives 3.
                        int LastPageNo = Convert.ToInt32(Math.Ceiling(TotalCount / Convert.ToDecimal(ucPaging.PageSize)));

                        // When the current page is past the last page, the text steps back one
                        // page. This changes only the text; ucPaging.CurrentPage keeps its value.
                        if (Currentpg > LastPageNo)
                            Currentpg = Currentpg - 1;

                        // A full page ends at size × page; page 2 of 25 records at 10 per page
                        // gives 20. On page 3, 30 exceeds 25, so the other branch gives 10 × 2 +
                        // 25 % 10 = 25, and the text reads "Displaying 21 to 25 of 25 records".
                        if (ucPaging.TotalCount >= (ucPaging.PageSize * Currentpg))
                            toRecord = ucPaging.PageSize * Currentpg;
                        else
                            toRecord = ucPaging.TotalCount > (ucPaging.PageSize * Currentpg) ? ucPaging.TotalCount : (ucPaging.PageSize * (Currentpg - 1)) + (ucPaging.TotalCount % ucPaging.PageSize);

                        int frmrecord = Convert.ToInt32((ucPaging.PageSize * (Currentpg - 1)) + 1);

                        // TotalCount was converted from an int, so its decimal has no fractional
                        // digits and prints as a whole number, for example "25".
                        litDisplayMsg.Text = "Displaying " + frmrecord.ToString() + " to " + toRecord.ToString() + " of " + TotalCount.ToString() + " records";
                    }

                }
                else
                {
                    ucPaging.Visible = false;
                    litDisplayMsg.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// GET SORTED COLUMN INDEX
        /// </summary>
        /// <returns></returns>
        private int GetSortColumnIndex()
        {
            // Returns the index of the first grid column whose SortExpression equals the stored
            // one, or -1 when no column matches. Columns with no sort expression are skipped.
            int index = -1;
            try
            {
                foreach (DataControlField field in grvUserList.Columns)
                {
                    if (field.SortExpression.Equals(string.Empty))
                        continue;
                    if (field.SortExpression == SortExpression)
                    {
                        index = grvUserList.Columns.IndexOf(field);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return index;
        }

        /// <summary>
        /// SHOW SORT IMAGE
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="HeaderRow"></param>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            // Appends a caret icon to the header cell's sort link: an up caret for ascending and a
            // down caret otherwise. LinkButton text is rendered as HTML, so the icon appears next
            // to the header text.
            try
            {

                string imageUrl = string.Empty;
                string ascImageString = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string descImageString = " <i class=\"fa fa-caret-down fa-lg\"></i>";

                // Reads the direction straight from ViewState rather than through the
                // SortDirection property. Only the exact value "ASC" selects the up caret.
                if (ViewState["SortDirection"].ToString() == "ASC")
                {
                    imageUrl = ascImageString;
                }
                else
                {
                    imageUrl = descImageString;
                }

                // A header cell with no child controls gets no caret.
                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text += imageUrl;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Show Error Message
        /// </summary>
        /// <param name="savedUser"></param>
        private void ShowErrorMessage(List<string> savedUser)
        {
            // Expects the remove service's result list: index 1 holds the description and index 2
            // an optional error code. When the list has two items or fewer, a single space is
            // shown in place of the error code.
            try
            {
                divMessage.Visible = true;
                // Adding the "class" attribute replaces the existing value, so the shared
                // divMessage switches between error and success styling on each call.
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = "e-Fenrerix License Manager was unable to execute your request for the following reason:<br>&nbsp&nbsp&nbsp Error Code:" + (savedUser.Count > 2 ? savedUser[2] : " ") + "<br>&nbsp&nbsp&nbspDescription: " + savedUser[1] + ". <br>&nbsp&nbsp&nbspPlease contact e-Fenrerix eCare Support to fix this problem. Please mention the above error code and description in your eCare ticket.";                
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Show Error Message
        /// </summary>
        /// <param name="errorMessage"></param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Uses the same panel and error styling as the list variant, but shows the given
                // text exactly as passed.
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// ShowSuccessMessage
        /// </summary>
        /// <param name="successMessage"></param>
        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                // Reuses divMessage with success styling and a check icon, so a success message
                // replaces any error shown earlier in the same request.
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
        /// ShowWarningMessage
        /// </summary>
        /// <param name="warnMessage"></param>
        private void ShowWarningMessage(string warnMessage)
        {
            try
            {
                // Warnings use a separate panel, so a warning and a status message can appear
                // together. The warning panel borrows the error styling.
                divWarning.Visible = true;
                divWarning.Attributes.Add("class", "error-msg mar-bot-10");
                warnStatusMsg.Attributes.Add("class", "fa fa-fw fa-exclamation-triangle fa-lg");
                lblWarning.Text = warnMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// GET editions
        /// </summary>
        private Dictionary<string, string> getEditions()
        {
            // Posts to /Edition and returns a map from edition code to display name. An empty
            // response returns null; an exception returns the empty dictionary created here.
            // BindUsers handles both cases by blanking the edition.
            Dictionary<string, string> editions = new Dictionary<string, string>();

            try
            {
                UserInfo currentUser = SessionHandler.CurrentUser;
                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("accesstoken", currentUser.AccessToken);
                inputParams.Add("userid", currentUser.UserId.ToString());
                // No quote stripping is needed here because none of the values holds nested JSON.
                string jsonParams = JSONHelper.DictionaryToJson(inputParams);
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/Edition");
                string jsonResponse = restClient.MakeRequest();


                if (jsonResponse != "")
                    editions = JSONHelper.JsonDeserialize<Dictionary<string, string>>(jsonResponse);
                else
                    editions = null;
            }

            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

            return editions;
        }


        /// <summary>
        /// CLEAR SESSION VARIABLES
        /// </summary>
        private void ClearSessionVariables()
        {
            // Resets the values used to hand off to UserDetails.aspx. Clearing IsSaved stops the
            // save message from reappearing on the next first load.
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;

        }

        /// <summary>
        /// Bind the user roles
        /// </summary>
        private void BindRoles()
        {
            // Asks /roles for active roles, then fills the dropdown with a placeholder whose value
            // is "0" followed by one item per role, using the role name and id. When the response
            // is empty, no items are added at all, not even the placeholder.
            List<UserRole> lstUserRoles = null;

            List<WhereClause> arrDbParam = new List<WhereClause>();
            WhereClauseList objDbParamList = new WhereClauseList();
            WhereClause dbParam = null;
            try
            {
                UserInfo objUserInfo = SessionHandler.CurrentUser;

                dbParam = new WhereClause();
                dbParam.Key = "R.IsActive";
                dbParam.Value = "1";
                arrDbParam.Add(dbParam);

                objDbParamList.whereclauselist = arrDbParam.ToArray();

                #region WEBSERVICE CALL

                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("userid", objUserInfo.UserId.ToString());
                inputParams.Add("accesstoken", objUserInfo.AccessToken.ToString());
                // Page number and page size are sent as "0" and orderby as empty, unlike the paged
                // /user/get requests.
                inputParams.Add("pagenumber", "0");
                inputParams.Add("pagesize", "0");
                inputParams.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(objDbParamList));
                inputParams.Add("orderby", "");

                string jsonParams = JSONHelper.DictionaryToJson(inputParams).Replace("}\"", "}");
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/roles");

                string jsonResponse = restClient.MakeRequest();
                if (jsonResponse != "")
                    lstUserRoles = JSONHelper.JsonDeserialize<List<UserRole>>(jsonResponse);
                else
                    lstUserRoles = null;
                #endregion WEBSERVICE CALL



                if (lstUserRoles != null)
                {
                    // The placeholder must sit at index 0, because every role filter checks
                    // SelectedIndex > 0 to ignore it.
                    drpRoleList.Items.Add(new ListItem("Search by Role Name", "0"));
                    for (int i = 0; i < lstUserRoles.Count; i++)
                    {
                        drpRoleList.Items.Add(new ListItem(lstUserRoles[i].RoleName, lstUserRoles[i].RoleId.ToString()));
                    }
                }
            }
            catch (System.Net.WebException webex)
            {
                ExceptionHandler.GetExceptionInfo(webex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }


        /// <summary>
        /// Get the Application Configurations
        /// </summary>
        private void GetApplicationConfigurations()
        {
            // Posts the dealer code to /applicationconfiguration and stores the result in
            // SessionHandler.AppConfigs, or null when the response is empty. Exceptions are
            // rethrown to the caller, so Page_Load's handler logs them.
            UserInfo currentUser = SessionHandler.CurrentUser;
            try
            {
                #region WEBSERVICE CALL

                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("userid", currentUser.UserId.ToString());
                inputParams.Add("accesstoken", currentUser.AccessToken.ToString());
                inputParams.Add("dealercode", currentUser.DealerCode);
                string jsonParams = JSONHelper.DictionaryToJson(inputParams);
                RestClient restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, jsonParams, "/applicationconfiguration");

                string jsonResponse = restClient.MakeRequest();
                if (jsonResponse != "")
                {
                    SessionHandler.AppConfigs = JSONHelper.JsonDeserialize<ApplicationConfig>(jsonResponse);
                }
                else
                    SessionHandler.AppConfigs = null;

                #endregion WEBSERVICE CALL
            }
            catch (Exception)
            {
                throw;
            }
        }




        #region GRIDVIEW EVENTS

        /// <summary>
        /// Grid View - Sorting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Clicking the current sort column toggles its direction, and a different column
            // always starts ascending. For example, U.UserName ASC clicked again becomes DESC,
            // clicked again becomes ASC; clicking U.Name instead gives U.Name ASC.
            try
            {

                if (SortExpression.ToString().CompareTo(e.SortExpression) == 0)
                {
                    if (SortDirection == "ASC")
                        SortDirection = "DESC";
                    else
                        SortDirection = "ASC";
                }
                else
                    SortDirection = "ASC";

                // Stored only after the comparison above, because that comparison needs the
                // previous column.
                SortExpression = e.SortExpression;

                BindUsers();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// grvUserList_PageIndexChanging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            // Copies the page, section and size from the pager that raised the event into
            // ucPaging, then rebinds. The event's page number starts at 1 while GridView.PageIndex
            // starts at 0, so page 3 sets PageIndex 2.
            try
            {
                int PageNumber = (sender as UserControls_GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = PageNumber;

                int CurrentSection = (sender as UserControls_GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = CurrentSection;

                int pageSize = (sender as UserControls_GridPagingControl).PageSize;
                ucPaging.PageSize = pageSize;
                grvUserList.PageSize = pageSize;
                grvUserList.PageIndex = e.NewPageIndex - 1;
                BindUsers();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// ddlPageSize_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The pager is reset before rebinding. BindUsers then reads the new size straight
                // from ddlPageSize.
                ucPaging.ResetPaging();
                if (ddlPageSize.SelectedValue != null)
                {
                    BindUsers();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }



        /// <summary>
        /// Grid View - Row Data Bring
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // The header row gets the sort caret. For data rows whose user has CanDelete
                // false, the delete checkbox and the edit link are disabled.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    int sortColumnIndex = GetSortColumnIndex();
                    if (sortColumnIndex != -1)
                    {
                        ShowSortImage(sortColumnIndex, e.Row);
                    }
                }
                else if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    if (!((UserInfo)(e.Row.DataItem)).CanDelete)
                    {
                        CheckBox chkDelete = ((CheckBox)e.Row.FindControl("chkUser"));
                        LinkButton lnkEdit = ((LinkButton)e.Row.FindControl("lnkEditUser"));
                        chkDelete.Enabled = false;
                        lnkEdit.Enabled = false;
                    }
                    // CompanyList is read from the grid's DataKeys, so it must be one of the
                    // grid's data key names. Joining a one-element array returns that string
                    // unchanged, and a null value becomes "".
                    Literal litCompanyList = (Literal)e.Row.FindControl("litCompanyList");
                    litCompanyList.Text = string.Join(",",
                        new string[] { (String)grvUserList.DataKeys[e.Row.RowIndex].Values["CompanyList"] });

                    Literal litUserId = (Literal)e.Row.FindControl("litUserId");

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        #endregion GRIDVIEW EVENTS

        #region BUTTON EVENTS

        /// <summary>
        /// Send email to the pending user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            // The clicked button's CommandArgument carries the registered user's id. The response
            // is read as a bool; an empty response or false shows the error text. The grid is not
            // rebound.
            try
            {

                Button btn = (Button)sender;
                UserInfo currentUser = SessionHandler.CurrentUser;

                bool result = false;

                #region WEBSERVICE CALL

                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("userid", currentUser.UserId.ToString());
                inputParams.Add("accesstoken", currentUser.AccessToken.ToString());
                inputParams.Add("registereduserid", btn.CommandArgument);
                string jsonParams = JSONHelper.DictionaryToJson(inputParams);

                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/user/sendregemail");
                string jsonResponse = restClient.MakeRequest();

                if (jsonResponse != "")
                    result = JSONHelper.JsonDeserialize<bool>(jsonResponse);
                else
                    result = false;

                if (result)
                    ShowSuccessMessage("Registration email resent successfully");
                else
                    ShowErrorMessage("Registration email couldn't be resent, Please try again!");
                #endregion WEBSERVICE CALL              

            }
            catch (System.Net.WebException webex)
            {
                ExceptionHandler.GetExceptionInfo(webex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void btnUpdateGrid_Click(object sender, EventArgs e)
        {

        }

        protected void lnkAddMe_ServerClick(object sender, EventArgs e)
        {
            // Sets the mode to "new" and ImportUser to "false" for UserDetails.aspx. Redirect with
            // endResponse false lets the current request finish instead of aborting it.
            SessionHandler.CallFor = "new";
            Session["ImportUser"] = "false"; ;
            Response.Redirect("UserDetails.aspx", false);
        }


        /// <summary>
        /// Edit the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkEditUser_Click(object sender, EventArgs e)
        {
            // The row's CommandArgument is parsed as an int into EditedID, and the mode is set to
            // "edit" before redirecting.
            LinkButton btn = (LinkButton)sender;
            SessionHandler.CallFor = "edit";
            SessionHandler.EditedID = Convert.ToInt32(btn.CommandArgument);
            Response.Redirect("UserDetails.aspx", false);

        }



        #endregion BUTTON EVENTS

        #region SEARCH AND REFRESH METHODS

        /// <summary>
        /// Search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the same /user/get query as BindUsers but resets the sort to user name
                // ascending first. It does not map edition codes, so the Edition column shows what
                // the service returned.
                List<WhereClause> whereClauses = new List<WhereClause>();
                WhereClauseList clauses = new WhereClauseList();
                WhereClause whereClause = null;

                // A search always resets the sort, which overrides any column order chosen
                // earlier.
                SortExpression = "U.UserName";
                SortDirection = "ASC";
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                grvUserList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);

                UserInfo currentUser = SessionHandler.CurrentUser;

                List<UserInfo> users = null;

                if (drpRoleList.SelectedIndex > 0)
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.RoleId";
                    whereClause.Value = drpRoleList.SelectedValue;
                    whereClauses.Add(whereClause);
                }
                //check if enterprise server  is configured to use principal name
                if (SessionHandler.AppConfigs != null && Convert.ToBoolean(SessionHandler.AppConfigs.IsPrincipalName))
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.PrincipalName";
                    whereClause.Value = txtboxSrchbyUsername.Text;
                    whereClauses.Add(whereClause);
                }
                else
                {
                    if (txtboxSrchbyUsername.Text != string.Empty)
                    {
                        whereClause = new WhereClause();
                        whereClause.Key = "U.UserName";
                        whereClause.Value = txtboxSrchbyUsername.Text;
                        whereClauses.Add(whereClause);
                    }
                }
                if (txtboxSrchbyFullname.Text != string.Empty)
                {
                    whereClause = new WhereClause();
                    whereClause.Key = "U.Name";
                    whereClause.Value = txtboxSrchbyFullname.Text;
                    whereClauses.Add(whereClause);
                }

                // The active and dealer clauses are added last here but first in BindUsers; the
                // set of filters sent is the same.
                whereClause = new WhereClause();
                whereClause.Key = "U.IsActive";
                whereClause.Value = "1";
                whereClauses.Add(whereClause);

                whereClause = new WhereClause();
                whereClause.Key = "U.DealerCode";
                whereClause.Value = currentUser.DealerCode;
                whereClauses.Add(whereClause);

                // The pager returns to page 1 only when a filter is set. With no filters, the
                // current page is kept.
                if (txtboxSrchbyUsername.Text != string.Empty || txtboxSrchbyFullname.Text != string.Empty || drpRoleList.SelectedIndex > 0)
                {
                    ucPaging.CurrentPage = 1;
                }

                clauses.whereclauselist = whereClauses.ToArray();


                #region WEBSERVICE CALL

                Dictionary<string, string> inputParams = new Dictionary<string, string>();
                inputParams.Add("userid", currentUser.UserId.ToString());
                inputParams.Add("accesstoken", currentUser.AccessToken.ToString());
                inputParams.Add("pagenumber", ucPaging.CurrentPage.ToString());
                inputParams.Add("pagesize", ddlPageSize.SelectedValue);
                inputParams.Add("orderby", SortExpression + " " + SortDirection);
                inputParams.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(clauses));

                string jsonParams = JSONHelper.DictionaryToJson(inputParams).Replace("}\"", "}");
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/user/get");

                string jsonResponse = restClient.MakeRequest();
                if (jsonResponse != "")
                    users = JSONHelper.JsonDeserialize<List<UserInfo>>(jsonResponse);
                else
                    users = null;

                // As in BindUsers, the first record's TotalRecords drives the pager, and an empty
                // or missing result sets TotalCount to 0.
                if (users != null && users.Count > 0)
                    ucPaging.TotalCount = users[0].TotalRecords;
                else
                    ucPaging.TotalCount = 0;

                grvUserList.DataSource = users;
                grvUserList.DataBind();

                SetPageContext();

                #endregion
            }
            catch (System.Net.WebException webex)
            {
                ExceptionHandler.GetExceptionInfo(webex);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Clear all if any filter is applied
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears all three filters, then rebinds with the current sort and page.
                txtboxSrchbyFullname.Text = "";
                txtboxSrchbyUsername.Text = "";
                drpRoleList.SelectedIndex = 0;
                BindUsers();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        #endregion SEARCH AND REFRESH METHODS

        /// <summary>
        /// Delete the selected users
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // For each checked row, reads the user id and name from the row's literals and calls
            // /user/remove. The result list holds a status, a description and an error code. Each
            // call has its own try, so a failure on one row does not stop the loop.
            string userId = "";
            string userName = "";
            string delSucsslist = "";
            int selCount = 0;
            UserInfo currentUser = SessionHandler.CurrentUser;
            List<string> arrstr = new List<string>();
            foreach (GridViewRow row in grvUserList.Rows)
            {
                CheckBox concheckbox = (CheckBox)row.FindControl("chkUser");


                if (concheckbox.Checked)
                {
                    selCount++;

                    // The id and name are taken from the text of the row's litUserId and
                    // litUserName literals, with whitespace trimmed.
                    userId = (((Literal)row.FindControl("litUserId")).Text).Trim();
                    userName = (((Literal)row.FindControl("litUserName")).Text).Trim();

                    try
                    {
                        #region WEBSERVICE CALL
                        Dictionary<string, string> inputParams = new Dictionary<string, string>();
                        inputParams.Add("accesstoken", currentUser.AccessToken.ToString());
                        inputParams.Add("userid", currentUser.UserId.ToString());
                        inputParams.Add("selecteduserid", userId);
                        inputParams.Add("dealercode", currentUser.DealerCode.ToString());
                        inputParams.Add("modifiedby", currentUser.UserName.ToString());
                        string jsonParams = JSONHelper.DictionaryToJson(inputParams);
                        RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, jsonParams, "/user/remove");
                        string jsonResponse = restClient.MakeRequest();
                        List<string> removeResult = new List<string>();
                        removeResult.Add("false");
                        removeResult.Add("");
                        removeResult.Add("");
                        removeResult = JSONHelper.JsonDeserialize<List<string>>(jsonResponse);

                        if (jsonResponse == "")
                        {
                            removeResult[0] = "false";
                            removeResult[1] = "Selected Users not deleted successfully, Please try again!";
                            removeResult[2] = "" ;
                        }



                        // The status is compared without regard to case. A "true" status appends
                        // the user's name followed by a comma, for example "ann,bob,". A "false"
                        // status keeps the whole result for the error message, and any other
                        // status is ignored.
                        if (removeResult[0].ToLower() == "true")
                        {
                            delSucsslist = delSucsslist + userName + ",";
                        }
                        else if (removeResult[0].ToLower() == "false")
                        {
                            // Only the most recent failure is kept, so with several failures the
                            // message describes the last one.
                            arrstr = removeResult;
                        }
                        #endregion WEBSERVICE CALL
                    }
                    catch (System.Net.WebException webex)
                    {
                        ExceptionHandler.GetExceptionInfo(webex);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogException(ex);
                    }
                }

            }

            #region MESSAGES

            // Message order: nothing selected gives a prompt; successes with no failure give a
            // success message and a rebind; any failure shows the failure details, even if other
            // rows succeeded; otherwise the generic failure text is shown.
            if (selCount == 0)
            {
                try
                {
                    ShowErrorMessage("Please select the User.");
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogException(ex);
                }
            }
            else if (delSucsslist != "" && (arrstr == null || arrstr.Count < 1))
            {
                ShowSuccessMessage("Selected Users deleted successfully.");
                // The grid is rebound only on full success, which removes the deleted users from
                // the list.
                BindUsers();

            }
            else if (arrstr != null && arrstr.Count > 0)
            {
                ShowErrorMessage(arrstr);
            }
            else
            {
                ShowErrorMessage("Selected Users not deleted successfully, Please try again!");
            }

            #endregion MESSAGES
        }

        protected void lnkImportADUser_ServerClick(object sender, EventArgs e)
        {
            // Sets the mode to "import" and redirects. Unlike lnkAddMe_ServerClick, it leaves
            // Session["ImportUser"] as it was.
            SessionHandler.CallFor = "import";
            Response.Redirect("UserDetails.aspx", false);
        }
    }
}
