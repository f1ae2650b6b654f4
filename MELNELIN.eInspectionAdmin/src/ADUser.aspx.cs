/*
 * Lets an admin search the directory for enabled person accounts by full name and user name, page
 * and sort the matches in a grid, and pick one to import. A search builds an LDAP filter from the
 * two text boxes, binds with configured credentials, and maps each hit into an ADUsrs row kept in
 * Session["ADUsers"]. The list is then sorted by the ViewState sort state, filtered again in
 * memory, and cut to the current page of the paging control, whose record counts SetPageContext
 * writes out. Importing checks the user service for an existing account, then hands the row's
 * fields to the caller through Session keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using System.Linq.Expressions;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// Page behind the directory user search popup; sort state lives in ViewState and the fetched
    /// user list in Session, so every postback re-derives the grid from those.
    /// </summary>
    public class ADUser : BasePage
    {
        #region [ Controls ]

        protected Label lblADUsers;
        protected HtmlGenericControl imgStatusMsg;
        protected Literal lblStatusMessage;
        protected HtmlGenericControl divMessage;
        protected TextBox txtUserName;
        protected TextBox txtFullname;
        protected Button btnSearch;
        protected Button btnClearAll;
        protected Panel pnlSearchCriteria;
        protected HtmlGenericControl ADUsers;
        protected Literal litDisplayMsg;
        protected GridView grvADUserList;
        protected UserControls_GridPagingControl ucPaging;
        protected HtmlForm frmADUsers;

        #endregion

        #region [ Constructors ]

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Column key used by Sort and GetSortColumnIndex; empty until the first load sets it to
        /// "Username".
        /// </summary>
        public string SortExpression
        {
            get { return ViewState["SortExpression"] != null ? (string)ViewState["SortExpression"] : string.Empty; }
            set { ViewState["SortExpression"] = value; }
        }

        /// <summary>
        /// Either "ASC" or "DESC"; any other stored value sorts descending, because BindADUsers
        /// treats only "ASC" as ascending.
        /// </summary>
        private string SortDirection
        {
            get { return ViewState["SortDirection"] != null ? ViewState["SortDirection"].ToString() : "DESC"; }
            set { ViewState["SortDirection"] = value; }
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Runs on every request; the paging handler is hooked up here because delegate assignments
        /// are not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ucPaging.PageIndexChanged = new System.EventHandler<PageChangedEventArgs>(this.grvADUserList_PageIndexChanging);
            if (!IsPostBack)
            {
                // On first load both text boxes are empty, so BindADUsers takes its no-filter
                // branch and the grid starts out unbound.
                SortExpression = "Username";
                SortDirection = "ASC";
                BindADUsers(true);
            }
            else
            {
                // Hides any earlier error so it only shows on the postback that raised it.
                divMessage.Visible = false;
            }
        }

        /// <summary>
        /// Builds the filter, fetches or reuses the user list, then sorts, filters and pages it
        /// into the grid; any exception ends up in the error banner instead of propagating.
        /// </summary>
        private void BindADUsers(Boolean isReload)
        {
            List<ADUsrs> lstADUsers = null;
            try
            {
                string filter = string.Empty;
                // IsPrincipalName is compared as text ignoring case, so only "true" switches user
                // name matching to userPrincipalName; any other value, or missing configs, uses
                // sAMAccountName.
                if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsPrincipalName.ToLower() == "true")
                {
                    if (txtFullname.Text != string.Empty && txtUserName.Text != string.Empty)
                    {
                        // Both clauses sit side by side inside the outer AND built below, so both
                        // must match. Example: full name "Ann" and user "jd" give
                        // (name=*Ann*)(userPrincipalName=*jd*).
                        filter = "(name=*" + EscapeLdapFilterValue(txtFullname.Text) + "*)(userPrincipalName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)";
                    }
                    else if (txtFullname.Text != string.Empty)
                    {
                        filter = "(name=*" + EscapeLdapFilterValue(txtFullname.Text) + "*)";
                    }
                    else if (txtUserName.Text != string.Empty)
                    {
                        filter = "(userPrincipalName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)";
                    }
                    else
                    {
                        filter = "";
                    }
                }
                else
                {
                    if (txtFullname.Text != string.Empty && txtUserName.Text != string.Empty)
                    {
                        filter = "(name=*" + EscapeLdapFilterValue(txtFullname.Text) + "*)(sAMAccountName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)";
                    }
                    else if (txtFullname.Text != string.Empty)
                    {
                        filter = "(name=*" + EscapeLdapFilterValue(txtFullname.Text) + "*)";
                    }
                    else if (txtUserName.Text != string.Empty)
                    {
                        filter = "(sAMAccountName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)";
                    }
                    else
                    {
                        filter = "";
                    }
                }

                // Cleared before the cache check below, so with this line in place the directory
                // query branch runs each time a search is bound.
                Session["ADUsers"] = null;

                // An empty filter means no search text was given, which skips the directory query
                // entirely.
                if (filter != string.Empty && filter != null && SessionHandler.AppConfigs != null)
                {
                    ucPaging.PageSize = grvADUserList.PageSize;

                    // A non-empty cached list is reused only when isReload is false.
                    if (Session["ADUsers"] != null && ((List<ADUsrs>)Session["ADUsers"]).Count > 0 && !isReload)
                    {
                        lstADUsers = (List<ADUsrs>)Session["ADUsers"];
                    }
                    else
                    {
                        // Binds at LDAPPath with the configured account; the stored password goes
                        // through Security.Decrypt first.
                        DirectoryEntry de = new DirectoryEntry(SessionHandler.AppConfigs.LDAPPath, SessionHandler.AppConfigs.ADUserId,
                            Security.Decrypt(SessionHandler.AppConfigs.ADPassword));
                        de.AuthenticationType = AuthenticationTypes.Secure;

                        DirectorySearcher ds
                            = new DirectorySearcher(de);

                        // ANDs the person and user class tests, the text-box clauses, and a
                        // negated userAccountControl bitwise test, so an entry must pass every
                        // part.
                        ds.Filter
                            = "(&(objectClass=user)(objectCategory=person)" + filter + "(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
                        // A nonzero PageSize makes DirectorySearcher fetch results in pages of up
                        // to 3000, so result sets larger than one server page still come back in
                        // full.
                        ds.PageSize = 3000;

                        // Subtree scope searches every level below LDAPPath, not just its direct
                        // children.
                        ds.SearchScope = SearchScope.Subtree;
                        SearchResultCollection allResults = ds.FindAll();
                        lstADUsers = new List<ADUsrs>();
                        foreach (SearchResult result in allResults)
                        {

                            // Convert.ToString turns a missing attribute (null Value) into an
                            // empty string, so every ADUsrs string is non-null and the ToLower
                            // calls below cannot hit null.
                            DirectoryEntry de2Entry = result.GetDirectoryEntry();

                            ADUsrs objAdUsers = new ADUsrs();
                            // Username mirrors whichever attribute the filter searched, while
                            // SAMUsername and UPNUsername keep both for the import step.
                            if (SessionHandler.AppConfigs.IsPrincipalName.ToLower() == "true")
                            {
                                objAdUsers.Username = Convert.ToString(de2Entry.Properties["userPrincipalName"].Value);
                            }
                            else
                            {
                                objAdUsers.Username = Convert.ToString(de2Entry.Properties["sAMAccountName"].Value);
                            }
                            objAdUsers.FirstName = Convert.ToString(de2Entry.Properties["givenName"].Value);
                            objAdUsers.LastName = Convert.ToString(de2Entry.Properties["sn"].Value);
                            objAdUsers.FullName = Convert.ToString(de2Entry.Properties["name"].Value);
                            objAdUsers.EmailId = Convert.ToString(de2Entry.Properties["mail"].Value);
                            objAdUsers.SAMUsername = Convert.ToString(de2Entry.Properties["sAMAccountName"].Value);
                            objAdUsers.UPNUsername = Convert.ToString(de2Entry.Properties["userPrincipalName"].Value);
                            lstADUsers.Add(objAdUsers);
                        }
                        Session["ADUsers"] = lstADUsers;
                    }

                    if (lstADUsers != null)
                    {
                        // SortDirection "ASC" maps to reverse false; anything else sorts
                        // descending.
                        lstADUsers = Sort(lstADUsers, SortExpression, SortDirection == "ASC" ? false : true);
                        // CurrentPage is 1-based; with PageSize 10 and page 3, skip is 20, so rows
                        // 21 to 30 of the filtered list are shown.
                        int skip = grvADUserList.PageSize * (ucPaging.CurrentPage - 1);
                        // TotalCount counts all in-memory matches before Skip/Take, so the pager
                        // sees the full total rather than one page.
                        ucPaging.TotalCount = lstADUsers
                            .Where(p =>
                                p.FullName.ToLower().Contains(txtFullname.Text.ToLower())
                                &&
                                 ((SessionHandler.AppConfigs.IsPrincipalName.ToLower() == "true") ?
                                    p.UPNUsername.ToLower().Contains(txtUserName.Text.ToLower()) : p.Username.ToLower().Contains(txtUserName.Text.ToLower()))
                            ).ToList().Count;
                        var lstItems = lstADUsers
                            .Where(p =>
                                p.FullName.ToLower().Contains(txtFullname.Text.ToLower())
                                &&
                               ((SessionHandler.AppConfigs.IsPrincipalName.ToLower() == "true") ?
                                    p.UPNUsername.ToLower().Contains(txtUserName.Text.ToLower()) : p.Username.ToLower().Contains(txtUserName.Text.ToLower()))
                            )
                            .Skip(skip)
                            .Take(grvADUserList.PageSize)
                            .ToList();

                        grvADUserList.DataSource = lstItems;
                        // Hides column 0 when principal names are used and column 1 otherwise, so
                        // exactly one of those two columns shows.
                        if (SessionHandler.AppConfigs.IsPrincipalName.ToLower() == "true")
                        {
                            grvADUserList.Columns[0].Visible = false;
                        }
                        else
                        {
                            grvADUserList.Columns[1].Visible = false;
                        }
                        grvADUserList.DataBind();
                        SetPageContext();
                    }
                    else
                    {
                        // A null list binds an empty grid and a zero count, which SetPageContext
                        // turns into a hidden pager and message.
                        ucPaging.TotalCount = 0;
                        grvADUserList.DataSource = lstADUsers;
                        grvADUserList.DataBind();
                        SetPageContext();
                    }
                    
                }
                else
                {
                    // With no filter the pager returns to its first page and the record count text
                    // is hidden.
                    ucPaging.ResetPaging();
                    grvADUserList.PageIndex = 0;
                    litDisplayMsg.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Escapes the five characters that carry meaning in an LDAP filter value as backslash plus
        /// hex code, so user text cannot add wildcards or clauses. Example: "a*(b" becomes
        /// "a\2a\28b".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            System.Text.StringBuilder escaped = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Shows or hides the pager and writes the "Displaying X to Y of Z records" line from
        /// TotalCount, PageSize and CurrentPage.
        /// </summary>
        private void SetPageContext()
        {
            try
            {

                int lastRecord = 0;
                decimal pageSize;
                int currentPageIndex;

                if (ucPaging.TotalCount > 0)
                {
                    // The pager only appears when there is more than one page of results.
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                    {
                        ucPaging.Visible = true;
                    }
                    else
                    {
                        // With a single page, CurrentPage is forced to 1 so the first-page message
                        // below is used.
                        ucPaging.Visible = false;
                        ucPaging.CurrentPage = 1;
                    }
                    litDisplayMsg.Visible = true;
                    // Example: TotalCount 25, PageSize 10 gives "Displaying 1 to 10 of 25
                    // records"; with TotalCount 7 the upper bound is capped at 7.
                    if (ucPaging.CurrentPage == 1)
                    {
                        litDisplayMsg.Text = "Displaying " + (((ucPaging.CurrentPage - 1) * ucPaging.PageSize) + 1).ToString() + " to " +
                                            ((ucPaging.CurrentPage * ucPaging.PageSize) > ucPaging.TotalCount ? ucPaging.TotalCount : (ucPaging.CurrentPage * ucPaging.PageSize)).ToString() + " of " + ucPaging.TotalCount + " records";
                    }
                    else
                    {
                        // Holds the total record count as a decimal so the division below keeps
                        // its fraction for Math.Ceiling.
                        pageSize = ucPaging.TotalCount;

                        lastRecord = 0;
                        currentPageIndex = ucPaging.CurrentPage;
                        // Example: 25 records at 10 per page gives ceil(2.5) = 3 pages; integer
                        // division would yield 2.
                        int totalPages = Convert.ToInt32(Math.Ceiling(pageSize / ucPaging.PageSize));
                        // Steps back one page when CurrentPage is past the last page, e.g. page 4
                        // of 3.
                        if (currentPageIndex > totalPages)
                        {
                            currentPageIndex--;
                        }
                        // A full page ends at PageSize * page; 30 records on page 3 of size 10
                        // gives lastRecord 30.
                        if (ucPaging.TotalCount >= (ucPaging.PageSize * currentPageIndex))
                        {
                            lastRecord = (ucPaging.PageSize * currentPageIndex);
                        }
                        else
                        {
                            // For a partial last page the end is the previous pages plus the
                            // remainder: 25 records on page 3 gives 20 + 5 = 25, so the text reads
                            // "Displaying 21 to 25 of 25 records".
                            lastRecord = (ucPaging.TotalCount > (ucPaging.PageSize * currentPageIndex) ? ucPaging.TotalCount : ((ucPaging.PageSize * (currentPageIndex - 1)) + (ucPaging.TotalCount % ucPaging.PageSize)));
                        }

                        int firstRecord = (((ucPaging.PageSize * (currentPageIndex - 1)) + 1));
                        
                        litDisplayMsg.Text = "Displaying " + firstRecord.ToString() + " to " + lastRecord.ToString() + " of " + pageSize.ToString() + " records";
                    }
                }
                else
                {
                    ucPaging.Visible = false;
                    litDisplayMsg.Visible = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the message banner styled as an error with its icon class.
        /// </summary>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                // Attributes.Add sets the class value, so repeated calls keep the same classes
                // rather than stacking them.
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
        /// Asks the user service whether userName already has an account, sending the logged-in
        /// user's id and access token with it.
        /// </summary>
        private bool IsUsersExists(string userName)
        {
            bool isResult = false;
            try
            {


                MELNELIN.eInspection.Entities.UserInfo objLoggedInUser = SessionHandler.CurrentUser;

                // These three keys make up the JSON body posted to /user/userexist.
                Dictionary<string, string> userParam = new Dictionary<string, string>();
                userParam.Add("userid", objLoggedInUser.UserId.ToString());
                userParam.Add("accesstoken", objLoggedInUser.AccessToken.ToString());
                userParam.Add("newUserName", userName);

                string userJsonResult = JSONHelper.DictionaryToJson(userParam);
                RestClient clientUserExists = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, userJsonResult, "/user/userexist");
                string userReturnResult = clientUserExists.MakeRequest();

                // An empty reply counts as "not existing"; anything else must deserialize to a
                // Boolean or the call throws.
                if (userReturnResult != "")
                {
                    isResult = JSONHelper.JsonDeserialize<Boolean>(userReturnResult);
                }
                else
                {
                    isResult = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return isResult;
        }

        /// <summary>
        /// Returns the grid index of the column whose SortExpression equals the current one, or -1
        /// when none matches.
        /// </summary>
        private int GetSortColumnIndex()
        {
            try
            {
                // Columns with an empty SortExpression are skipped because they cannot be sorted.
                foreach (DataControlField field in grvADUserList.Columns)
                    if (!field.SortExpression.Equals(String.Empty))
                        if (field.SortExpression == SortExpression)
                            return grvADUserList.Columns.IndexOf(field);
            }
            catch (Exception)
            {
                throw;
            }
            return -1;
        }

        /// <summary>
        /// Appends an up or down caret icon to the header link of the sorted column, matching
        /// SortDirection.
        /// </summary>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                string sortImg = string.Empty;
                string sortAsc = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string sortDesc = " <i class=\"fa fa-caret-down fa-lg\"></i>";
                if (SortDirection == "ASC")
                {
                    sortImg = sortAsc;
                }
                else
                {
                    sortImg = sortDesc;
                }

                // Only acts when the header cell has a control; it is used as a LinkButton, the
                // form a sortable header takes.
                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text = (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text + sortImg;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a new list ordered by the key named in sortBy; OrderBy is stable, so rows with
        /// equal keys keep their prior order.
        /// </summary>
        private List<ADUsrs> Sort(List<ADUsrs> collection, string sortBy, bool reverse = false)
        {
            Func<ADUsrs, object> keySelectorPropery;
            // Unknown or empty sort keys fall back to Username.
            switch (sortBy)
            {
                case "Username":
                    keySelectorPropery = x => x.Username;
                    break;
                case "FullName":
                    keySelectorPropery = x => x.FullName;
                    break;
                case "EmailId":
                    keySelectorPropery = x => x.EmailId;
                    break;
                default:
                    keySelectorPropery = x => x.Username;
                    break;
            }
            if (reverse)
            {
                collection = collection.OrderByDescending(keySelectorPropery).ToList();
            }
            else
            {
                collection = collection.OrderBy(keySelectorPropery).ToList();
            }
            return collection;
        }

        #endregion

        #region [ Events ]

        /// <summary>
        /// A new search restarts at page one and binds with isReload false.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ucPaging.ResetPaging();
            grvADUserList.PageIndex = 0;
            BindADUsers(false);
        }

        /// <summary>
        /// With both boxes cleared, BindADUsers takes its no-filter branch, which resets paging and
        /// hides the record count.
        /// </summary>
        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            txtUserName.Text = string.Empty;
            txtFullname.Text = string.Empty;
            ucPaging.ResetPaging();
            grvADUserList.PageIndex = 0;
            BindADUsers(false);
        }

        /// <summary>
        /// Handler the paging control calls through its PageIndexChanged delegate; it copies the
        /// page, section and size back, then rebinds.
        /// </summary>
        protected void grvADUserList_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                int currentPage = ((UserControls_GridPagingControl)(sender)).CurrentPage;
                ucPaging.CurrentPage = currentPage;

                int currentSection = ((UserControls_GridPagingControl)(sender)).CurrentSection;
                ucPaging.CurrentSection = currentSection;

                int pageSize = ((UserControls_GridPagingControl)(sender)).PageSize;
                ucPaging.PageSize = pageSize;

                grvADUserList.PageSize = pageSize;
                // The control's page numbers start at 1, so 1 is subtracted to get the grid's
                // 0-based PageIndex.
                grvADUserList.PageIndex = e.NewPageIndex - 1;
                BindADUsers(false);
            }
            catch (Exception ex)
            {
                // Errors here are logged, not shown to the user.
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Import action for one grid row; the row's data keys supply all fields, so each of the
        /// names read here must be present among them.
        /// </summary>
        protected void btnImportUser_Click(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            // The button sits inside a grid row, so its NamingContainer is that row and gives the
            // index into DataKeys.
            GridViewRow row = (GridViewRow)btn.NamingContainer;
            string userName = grvADUserList.DataKeys[row.RowIndex].Values["Username"].ToString();

            // Stops with an error message when the service reports the user is already present.
            if (IsUsersExists(userName))
            {
                ShowErrorMessage("' " + userName + " '  user is already imported to eInspection.");
            }
            else
            {
                // These Session values, with CallFor "new", pass the chosen directory user to
                // whatever page reads them after this popup.
                Session["ImportUser"] = "true";
                Session["IUUsername"] = userName;
                Session["IUFirstName"] = grvADUserList.DataKeys[row.RowIndex].Values["FirstName"];
                Session["IULastName"] = grvADUserList.DataKeys[row.RowIndex].Values["LastName"];
                Session["IUEmailId"] = grvADUserList.DataKeys[row.RowIndex].Values["EmailId"];
                Session["IUSAMUsername"] = grvADUserList.DataKeys[row.RowIndex].Values["SAMUsername"];
                Session["IUUPNUsername"] = grvADUserList.DataKeys[row.RowIndex].Values["UPNUsername"];
                SessionHandler.CallFor = "new";
                // Emits a startup script block that calls the browser-side closePopup() once the
                // response loads.
                ScriptManager.RegisterStartupScript(this, GetType(), "closePopup", "closePopup();", true);
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction; clicking another column starts it
        /// ascending. The list is then rebound.
        /// </summary>
        protected void grvADUserList_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Compares against the old SortExpression before it is overwritten below, which is
                // what makes toggling work.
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

                SortExpression = e.SortExpression;
                BindADUsers(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Adds the sort caret to the header row only; data rows pass through untouched.
        /// </summary>
        protected void grvADUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    int columnIndex = GetSortColumnIndex();
                    if (columnIndex != -1)
                    {
                        ShowSortImage(columnIndex, e.Row);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain row type for the grid and the Session cache; Username holds either the UPN or the
    /// sAMAccountName, depending on IsPrincipalName.
    /// </summary>
    public class ADUsrs
    {
        public string Username { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailId { get; set; }
        public string SAMUsername { get; set; }
        public string UPNUsername { get; set; }
    }

    
}
