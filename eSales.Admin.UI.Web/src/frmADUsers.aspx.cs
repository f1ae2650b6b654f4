/*
 * Lets an administrator search directory users and pick one to import: Active Directory users come
 * from an LDAP search, and Azure AD users and groups come from a REST user service. The search,
 * clear, paging, sorting and group-selection handlers all call BindADUsers. BindADUsers builds the
 * query, fetches the users, then sorts, filters and pages them in memory before binding the grid;
 * SetPageContext then writes the record-range text. The sort column and direction and the chosen
 * Azure group id are kept in view state, and the fetched list in session. In Azure group mode a
 * search first lists groups, and selecting one loads that group's members. Importing checks the
 * user service for an existing username; if there is none, it passes the row's values on through
 * session keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using eSales.Admin.UI.Web.App_Code;
using MELNELIN.eSales.Entities;
using System.DirectoryServices;
using System.Threading.Tasks;
using MELNELIN.eInfra.DiagnosticsSetup;

namespace eSales.Admin.UI.Web
{
    public partial class frmADUsers : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// Column key used by Sort and GetSortColumnIndex; it is kept in view state so it survives
        /// postbacks, and it is empty until first set.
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
        /// Either "ASC" or "DESC", kept in view state. When unset it reads "DESC", but the first
        /// page load sets it to "ASC".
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
        #endregion

        #region Events

        /// <summary>
        /// Page_Load event of frmADUsers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The paging control's callback is assigned on every request, because the page object
            // is rebuilt for each request and the delegate is not carried over.
            ucPaging.PageIndexChanged = grvADUserList_PageIndexChanging;
            // The analytics scripts are injected only when the flag holds exactly the string
            // "true".
            if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
            {
                Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
            }
            if (!IsPostBack)
            {
                SortExpression = "Username";
                SortDirection = "ASC";
                // Shows the search boxes that belong to the configured authentication type. On
                // first load the boxes are empty, so the bind that follows only resets paging.
                if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.AuthenticationType.ToLower() == "ad")
                {
                    txtFullname.Visible = true;
                    txtUserName.Visible = true;
                    txtAzureUserName.Visible = false;
                    txtGroupName.Visible = false;
                    rb_li_azuread.Visible = false;
                    lblADUsers.Text = "AD Users";
                }
                else if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.AuthenticationType.ToLower() == "azuread")
                {
                    txtFullname.Visible = false;
                    txtUserName.Visible = false;
                    txtAzureUserName.Visible = true;
                    txtGroupName.Visible = false;
                    rb_li_azuread.Visible = true;
                    rbUser.Checked = true;
                    rbGroup.Checked = false;
                    lblADUsers.Text = "Azure AD Users";
                }
                BindADUsers(true);
            }
            else
            {
                // Hides any error message from an earlier request, so it does not linger after the
                // next action.
                divMessage.Visible = false;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// BindADUsers to Grid
        /// </summary>
        /// <param name="isReload">bool - To reload the users from AD</param>
        private void BindADUsers(bool isReload, string groupID = "")
        {
            // Fetches the configuration from the service on each call, builds a search string from
            // the boxes, and fetches users only when that string is non-empty. Any exception shows
            // a generic message and is logged on a background task.
            try
            {
                ApplicationConfig objConfig = BindConfigurations();
                List<ADUsrs> adUsers = null;
                string adQuery = string.Empty;
                if (objConfig != null && objConfig.AuthenticationType.ToLower() == "ad")
                {
                    // The AD fragments are joined without an operator; they sit inside the &(...)
                    // filter below, so all must match. For example, full name "Ann" and user "al"
                    // with sAMAccountName give "(name=*Ann*)(sAMAccountName=*al*)".
                    if (txtFullname.Text != string.Empty)
                    {
                        adQuery = "(name=*" + EscapeLdapFilterValue(txtFullname.Text) + "*)";
                    }
                    if (txtUserName.Text != string.Empty)
                    {
                        // ValidationBy chooses which attribute holds the login name:
                        // userPrincipalName, or sAMAccountName otherwise.
                        adQuery = (objConfig.ValidationBy == "userPrincipalName") ? adQuery + "(userPrincipalName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)" : adQuery + "(sAMAccountName=*" + EscapeLdapFilterValue(txtUserName.Text) + "*)";
                    }
                }
                else if (objConfig.AuthenticationType.ToLower() == "azuread")
                {
                    // For Azure AD the raw box text is only tested for emptiness here; the service
                    // call sends the text itself.
                    adQuery = rbUser.Checked ? txtAzureUserName.Text : txtGroupName.Text;
                }
                // Clears the list kept from an earlier request before the lookup.
                Session["ADUsers"] = null;
                if (adQuery != string.Empty && SessionHandler.AppConfigs != null)
                {
                    ucPaging.PageSize = grvADUserList.PageSize;
                    if (Session["ADUsers"] != null && ((List<ADUsrs>)Session["ADUsers"]).Count > 0 && !isReload)
                    {
                        adUsers = (List<ADUsrs>)Session["ADUsers"];
                    }
                    else
                    {
                        if (SessionHandler.AppConfigs.AuthenticationType.ToLower() == "ad")
                        {
                            // The LDAP path, account and password are stored encrypted in the
                            // configuration and go through Security.Decrypt before binding.
                            DirectoryEntry entry = new DirectoryEntry(Security.Decrypt(SessionHandler.AppConfigs.LDAPPath), Security.Decrypt(SessionHandler.AppConfigs.ADUserId), Security.Decrypt(SessionHandler.AppConfigs.ADPassword));
                            entry.AuthenticationType = AuthenticationTypes.Secure;
                            DirectorySearcher search = new DirectorySearcher(entry);
                            // Restricts the search to person user objects matching the built
                            // fragments; the negated userAccountControl clause filters out entries
                            // that match that bitwise test.
                            search.Filter = "(&(objectClass=user)(objectCategory=person)" + adQuery + "(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
                            search.SearchScope = SearchScope.Subtree;
                            // A non-zero page size makes the searcher use a paged search, so
                            // FindAll returns results past the server's single-page limit.
                            search.PageSize = 3000;
                            SearchResultCollection result = search.FindAll();
                            adUsers = new List<ADUsrs>();
                            foreach (SearchResult child in result)
                            {
                                DirectoryEntry user = child.GetDirectoryEntry();
                                ADUsrs objUsers = new ADUsrs();
                                objUsers.Username = (objConfig.ValidationBy == "userPrincipalName") ? Convert.ToString(user.Properties["userPrincipalName"].Value) : Convert.ToString(user.Properties["sAMAccountName"].Value);
                                objUsers.FirstName = Convert.ToString(user.Properties["givenName"].Value);
                                objUsers.LastName = Convert.ToString(user.Properties["sn"].Value);
                                objUsers.FullName = Convert.ToString(user.Properties["name"].Value);
                                objUsers.EmailId = Convert.ToString(user.Properties["mail"].Value);
                                adUsers.Add(objUsers);
                            }
                        }
                        else if (SessionHandler.AppConfigs.AuthenticationType.ToLower() == "azuread")
                        {
                            // While hdnIsGroupFound is "false", a group search binds the matching
                            // groups instead of users and leaves adUsers null, so the user grid is
                            // skipped below.
                            if (rbGroup.Checked && hdnIsGroupFound.Value == "false")
                            {
                                grvADGroupList.DataSource = GetAzureGroupsList();
                                grvADGroupList.DataBind();
                                adUsers = null;
                                dvuserList.Visible = false;
                                dvgroupList.Visible = true;
                            }
                            else
                            {
                                // Paging and sorting pass no group id: the chosen group's, kept in
                                // the view state, is used then.
                                adUsers = GetAzureUserList(groupID != string.Empty ? groupID : ViewState["GroupId"] as string);
                            }
                        }
                        // Stores the list in session; in the group-listing case the stored value
                        // is null.
                        Session["ADUsers"] = adUsers;
                    }

                    if (adUsers != null)
                    {
                        dvuserList.Visible = true;
                        dvgroupList.Visible = false;
                        // A direction other than "ASC" makes Sort reverse the order.
                        adUsers = Sort(adUsers, SortExpression, SortDirection == "ASC" ? false : true);
                        // Rows before the current page are skipped. With page size 10 and current
                        // page 3, 20 rows are skipped and rows 21 to 30 are shown.
                        int skipRowIndex = grvADUserList.PageSize * (ucPaging.CurrentPage - 1);
                        if (SessionHandler.AppConfigs.AuthenticationType.ToLower() == "ad")
                        {
                            // For AD, rows must contain both box texts, compared
                            // case-insensitively; the count feeds the pager, and the same filter
                            // is then paged for the grid.
                            ucPaging.TotalCount = adUsers.Where(p => p.FullName.ToLower().Contains(txtFullname.Text.ToLower()) && p.Username.ToLower().Contains(txtUserName.Text.ToLower())).ToList().Count;
                            List<ADUsrs> filteredadUsers = adUsers.Where(p => p.FullName.ToLower().Contains(txtFullname.Text.ToLower()) && p.Username.ToLower().Contains(txtUserName.Text.ToLower())).Skip(skipRowIndex).Take(grvADUserList.PageSize).ToList();
                            grvADUserList.DataSource = filteredadUsers;
                        }
                        else if (SessionHandler.AppConfigs.AuthenticationType.ToLower() == "azuread")
                        {
                            // For Azure AD, a row is kept when either its full name or its
                            // username contains the search text.
                            ucPaging.TotalCount = adUsers.Where(p => p.FullName.ToLower().Contains(txtAzureUserName.Text.ToLower()) || p.Username.ToLower().Contains(txtAzureUserName.Text.ToLower())).ToList().Count;
                            List<ADUsrs> filteredadUsers = adUsers.Where(p => p.FullName.ToLower().Contains(txtAzureUserName.Text.ToLower()) || p.Username.ToLower().Contains(txtAzureUserName.Text.ToLower())).Skip(skipRowIndex).Take(grvADUserList.PageSize).ToList();
                            grvADUserList.DataSource = filteredadUsers;
                        }
                        grvADUserList.DataBind();
                        SetPageContext();
                    }
                    else
                    {
                        ucPaging.TotalCount = 0;
                        grvADUserList.DataSource = adUsers;
                        grvADUserList.DataBind();
                        SetPageContext();
                    }
                }
                else
                {
                    // With no search text, paging and the range message are reset and nothing is
                    // fetched.
                    ucPaging.ResetPaging();
                    grvADUserList.PageIndex = 0;
                    litDisplayMsg.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage("Could not fetch user details. Please try again later.");
                Task.Run(() => ExceptionHandler.LogException(ex));
            }
        }

        /// <summary>
        /// Escapes the special characters of a value used in an LDAP filter
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns></returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Escapes LDAP filter special characters one character at a time as a backslash and
            // two hex digits. For example, "a*(b" becomes "a\2a\28b". A null or empty value is
            // returned unchanged.
            if (string.IsNullOrEmpty(value))
                return value;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Posts the search to the user service and maps each result to ADUsrs. It returns null
        /// when the response is empty or the call fails; failures are logged, not rethrown.
        /// </summary>
        private List<ADUsrs> GetAzureUserList(string groupid = "")
        {
            List<ADUsrs> adUsers = new List<ADUsrs>();
            try
            {
                UserInfo objUserInfo = SessionHandler.CurrentUser;
                Dictionary<string, string> d = new Dictionary<string, string>
                {
                    { "accesstoken", objUserInfo.AccessToken },
                    { "userid", objUserInfo.UserId.ToString() },
                    { "filterbytype", (rbUser.Checked) ? rbUser.Text : rbGroup.Text},
                    { "filterbygroup",(rbUser.Checked) ? string.Empty: groupid},
                    { "searchuser", (rbUser.Checked) ? txtAzureUserName.Text : ((hdnIsGroupFound.Value == "false") ? txtGroupName.Text :string.Empty)},
                };
                string json = JSONHelper.DictionaryToJson(d);
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, json, "/azureadimport/getazureadusers");
                    string d1 = restClient.MakeRequest();
                if (d1 != "")
                {
                    List<AzureADUsers>  adUsers1 = JSONHelper.JsonDeserialize<List<AzureADUsers>>(d1);
                   foreach(var item in adUsers1)
                    {
                        // A missing first or last name is split from the full name at the first
                        // space: "Ann Lee" gives "Ann" and "Lee". A name with no space fills both
                        // fields with the whole name.
                        adUsers.Add(new ADUsrs { FirstName = (string.IsNullOrEmpty(item.firstName)) ? item.fullName.Substring(0, item.fullName.Contains(" ") ? item.fullName.IndexOf(" ") : item.fullName.Length) : item.firstName, FullName = item.fullName, LastName = (string.IsNullOrEmpty(item.lastName)) ? item.fullName.Substring(item.fullName.Contains(" ") ? item.fullName.IndexOf(" ") + 1 : 0) : item.lastName, EmailId = item.emailId, Username = item.userName });
                    }
                }
                else
                {
                    adUsers = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                adUsers = null;
            }
            return adUsers;
        }

        /// <summary>
        /// Posts the group search text to the user service and returns the parsed groups, or null
        /// on an empty response. Exceptions propagate to BindADUsers, which shows the error
        /// message.
        /// </summary>
        private List<AzureADGroups> GetAzureGroupsList()
        {
            List<AzureADGroups> adGroups = new List<AzureADGroups>();
            try
            {
                UserInfo objUserInfo = SessionHandler.CurrentUser;
                Dictionary<string, string> d = new Dictionary<string, string>
                {
                    { "accesstoken", objUserInfo.AccessToken },
                    { "userid", objUserInfo.UserId.ToString() },
                    { "searchgroup", txtGroupName.Text },
                };
                string json = JSONHelper.DictionaryToJson(d);
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, json, "/azureadimport/getazureadgroups");
                string d1 = restClient.MakeRequest();
                if (d1 != "")
                {
                    adGroups = JSONHelper.JsonDeserialize<List<AzureADGroups>>(d1);
                }
                else
                {
                    adGroups = null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return adGroups;

        }
        /// <summary>
        /// Sets Paging context
        /// </summary>
        private void SetPageContext()
        {
            try
            {
                // The pager is shown only when records exceed one page; otherwise the current page
                // is forced back to 1.
                if (ucPaging.TotalCount > 0)
                {
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                    {
                        ucPaging.Visible = true;
                    }
                    else
                    {
                        ucPaging.Visible = false;
                        ucPaging.CurrentPage = 1;
                    }
                    litDisplayMsg.Visible = true;
                    if (ucPaging.CurrentPage == 1)
                    {
                        // On the first page the range runs from 1 to the smaller of the page size
                        // and the total. With page size 10 and a total of 7, it reads "Displaying
                        // 1 to 7 of 7 records".
                        litDisplayMsg.InnerHtml = "Displaying " + ((ucPaging.CurrentPage - 1) * ucPaging.PageSize + 1).ToString()
                        + " to " + ((ucPaging.CurrentPage * ucPaging.PageSize) > ucPaging.TotalCount ? ucPaging.TotalCount : (ucPaging.CurrentPage * ucPaging.PageSize)).ToString()
                        + " of " + ucPaging.TotalCount.ToString() + " records";
                    }
                    else
                    {

                        decimal totRecs = (decimal)ucPaging.TotalCount;
                        int displayTOversection = 0;

                        int currentSection = ucPaging.CurrentPage;
                        // Counts the pages needed, and steps the current page back once if it lies
                        // past the last page, for example after the list has shrunk.
                        int totalSecs = Convert.ToInt32(Math.Ceiling(totRecs / ucPaging.PageSize));
                        if (currentSection > totalSecs)
                            currentSection--;

                        // Example with page size 10 and a total of 25. Page 2 has 25 >= 20, so it
                        // reads "11 to 20". Page 3 takes the else branch: 10*2 + 25%10 = 25, so it
                        // reads "21 to 25".
                        if (ucPaging.TotalCount >= (ucPaging.PageSize * currentSection))
                        {
                            displayTOversection = ucPaging.PageSize * currentSection;
                        }
                        else
                        {
                            displayTOversection = ucPaging.TotalCount > (ucPaging.PageSize * (currentSection)) ? ucPaging.TotalCount : (ucPaging.PageSize * (currentSection - 1)) + (ucPaging.TotalCount % ucPaging.PageSize);
                        }
                        int displayFROMSection = ucPaging.PageSize * (currentSection - 1) + 1;

                        litDisplayMsg.InnerHtml = "Displaying " + displayFROMSection.ToString()
                        + " to " + displayTOversection.ToString()
                        + " of " + totRecs.ToString() + " records";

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
        /// Showss the Error/Success message
        /// </summary>
        /// <param name="errorMessage">StatusMessage</param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Shows the message box with the error styling and icon classes; each call sets
                // the same styles and replaces the text.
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
        /// Fetches the users based on the userName
        /// </summary>
        /// <param name="userName">username to check</param>
        /// <returns></returns>
        private bool IsUsersExists(string userName)
        {
            // Asks the user service for a user with this exact username and returns true if any
            // row comes back. Service errors propagate to the caller.
            bool status = false;
            try
            {
                List<WhereClause> lstWhereClause = new List<WhereClause>();
                WhereClauseList objWhereClauseList = new WhereClauseList();
                WhereClause objWhere = null;
                objWhere = new WhereClause();
                objWhere.Key = "U.UserName";
                // Single quotes are doubled in the value sent to the service.
                objWhere.Value = userName.Replace("'", "''");
                lstWhereClause.Add(objWhere);
                objWhereClauseList.whereclauselist = lstWhereClause.ToArray();
                UserInfo objUserInfo = SessionHandler.CurrentUser;
                List<UserInfo> userList = null;
                Dictionary<string, string> d = new Dictionary<string, string>
                {
                    { "userid", objUserInfo.UserId.ToString() },
                    { "accesstoken", objUserInfo.AccessToken.ToString() },
                    { "pagenumber", "1" },
                    { "pagesize", "10" },
                { "whereclause",JSONHelper.JsonSerializer<WhereClauseList>(objWhereClauseList)},
                    { "orderby", "" }
                };
                // Drops every quote that directly follows a closing brace in the built JSON, which
                // changes how the serialized where-clause ends inside the payload.
                string json = JSONHelper.DictionaryToJson(d).Replace("}\"", "}");
                RestClient rc = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, json, "/user/get");
                string s = rc.MakeRequest();
                if (s != "")
                {
                    userList = JSONHelper.JsonDeserialize<List<UserInfo>>(s);
                }
                else
                {
                    userList = null;
                }
                if (userList != null && userList.Count > 0)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return status;
        }

        /// <summary>
        /// Get indexof the sorted column
        /// </summary>
        /// <returns></returns>
        private int GetSortColumnIndex()
        {
            try
            {
                // Returns the index of the first grid column whose sort expression matches the
                // current one. Columns without a sort expression are skipped, and -1 means no
                // match.
                foreach (DataControlField field in grvADUserList.Columns)
                {
                    if (field.SortExpression.Equals(string.Empty))
                        continue;
                    if ((field.SortExpression) == SortExpression)
                    {
                        return grvADUserList.Columns.IndexOf(field);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return -1;
        }

        /// <summary>
        /// Sorted the column of grid
        /// </summary>
        /// <param name="columnIndex">sorted column index</param>
        /// <param name="HeaderRow">Header of grid</param>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                // Appends an up caret for ascending or a down caret for descending to the header
                // link's text. The cell is skipped if it has no controls.
                string icon = string.Empty;
                string upicon = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string downicon = " <i class=\"fa fa-caret-down fa-lg\"></i>";

                if (SortDirection == "ASC")
                {
                    icon = upicon;
                }
                else
                {
                    icon = downicon;
                }
                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text += icon;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sorting of gridview
        /// </summary>
        /// <param name="collection">Pull the users</param>
        /// <param name="sortBy">sort the grid based on ascending/descending</param>
        /// <param name="reverse">reverse </param>
        /// <returns></returns>
        private List<ADUsrs> Sort(List<ADUsrs> collection, string sortBy, bool reverse = false)
        {
            // An unknown key falls back to Username. LINQ ordering is stable, and null values sort
            // first when ascending.
            Func<ADUsrs, object> sortExpression;
            switch (sortBy)
            {
                case "Username":
                    sortExpression = x => x.Username;
                    break;
                case "FullName":
                    sortExpression = x => x.FullName;
                    break;
                case "EmailId":
                    sortExpression = x => x.EmailId;
                    break;
                default:
                    sortExpression = x => x.Username;
                    break;

            }
            if (reverse)
                collection = collection.OrderByDescending(sortExpression).ToList();
            else
                collection = collection.OrderBy(sortExpression).ToList();
            return collection;
        }
        #endregion

        #region controls events
        /// <summary>
        /// Button Search Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search starts from the first page, and a group search lists groups again.
            hdnIsGroupFound.Value = "false";
            // Resets paging so results start at page 1.
            ucPaging.ResetPaging();
            grvADUserList.PageIndex = 0;
            BindADUsers(false);
        }
        /// <summary>
        /// Button ClearAll Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClearAll_Click(object sender, EventArgs e)
        {
            // The Azure radio list is visible only in Azure AD mode. Its visibility is set on
            // first load and kept in view state, so it tells the two modes apart here.
            if (rb_li_azuread.Visible)
            {
                txtAzureUserName.Text = string.Empty;
                txtGroupName.Text = string.Empty;
                rbUser.Checked = true;
                rbGroup.Checked = false;
                txtAzureUserName.Visible = true;
                txtGroupName.Visible = false;
            }
            else
            {
                txtUserName.Text = string.Empty;
                txtFullname.Text = string.Empty;
            }
            // After clearing, the boxes are empty, so the bind only resets paging and the range
            // message.
            ucPaging.ResetPaging();
            grvADUserList.PageIndex = 0;
            BindADUsers(false);
        }
        /// <summary>
        /// grvADUserList_PageIndexChanging
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvADUserList_PageIndexChanging(object sender, UserControls.PageChangedEventArgs e)
        {
            try
            {
                // Copies the paging control's page, section and size into ucPaging and the grid.
                // The new page index from the event is 1-based, so 1 is subtracted for the grid.
                // Errors are only logged.
                int currentPage = (sender as UserControls.GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = currentPage;
                int currentSection = (sender as UserControls.GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = currentSection;
                int pageSize = (sender as UserControls.GridPagingControl).PageSize;
                ucPaging.PageSize = pageSize;
                grvADUserList.PageSize = pageSize;
                grvADUserList.PageIndex = e.NewPageIndex - 1;
                BindADUsers(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// btnImport Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnImportUser_Click(object sender, EventArgs e)
        {
            // The clicked button's naming container is its grid row, whose data keys carry the
            // user's fields.
            GridViewRow row = (GridViewRow)((Button)sender).NamingContainer;
            var key = grvADUserList.DataKeys[row.RowIndex].Values;
            string userName = key["Username"].ToString();
            // An already existing username stops the import with a message. Otherwise the fields
            // are placed in session, and a startup call to the client-side closePopup function is
            // registered.
            if (IsUsersExists(userName))
            {
                ShowErrorMessage("' " + userName + " '  user is already imported to e360.");
                return;
            }
            Session["ImportUser"] = "true";
            Session["IUUsername"] = userName;
            Session["IUFirstName"] = key["FirstName"];
            Session["IULastName"] = key["LastName"];
            Session["IUEmailId"] = key["EmailId"];
            SessionHandler.CallFor = "new";
            ScriptManager.RegisterStartupScript((Control)this, this.GetType(), "closePopup", "closePopup();", true);
        }

        /// <summary>
        /// grvADUserList_Sorting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvADUserList_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Clicking the current sort column flips the direction, and clicking a new column
                // starts at "ASC". From Username ASC, clicking Username gives DESC, and clicking
                // FullName gives FullName ASC.
                if (SortExpression.ToString().CompareTo(e.SortExpression) == 0)
                {
                    //sorting order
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
        /// grvADUserList_RowDataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvADUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {

                // Only the header row gets the sort icon; data rows are left untouched.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    int index = GetSortColumnIndex();
                    if (index != -1)
                    {
                        ShowSortImage(index, e.Row);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

        }


        /// <summary>
        /// Only switches which search box is visible; no search is run until Search is clicked.
        /// </summary>
        protected void rbSearchType_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGroup.Checked)
            {
                txtGroupName.Visible = true;
                txtAzureUserName.Visible = false;

            }
            else
            {
                txtGroupName.Visible = false;
                txtAzureUserName.Visible = true;
            }
        }


        /// <summary>
        /// Posts the current user's id and access token to the config service and returns the
        /// parsed configuration, or null on an empty response. Exceptions go to the caller.
        /// </summary>
        private ApplicationConfig BindConfigurations()
        {
            try
            {
                UserInfo objUserInfo = SessionHandler.CurrentUser;
                ApplicationConfig objConfig = null;
                Dictionary<string, string> d = new Dictionary<string, string>
                {
                    { "userid", objUserInfo.UserId.ToString() },
                    { "accesstoken", objUserInfo.AccessToken.ToString()}
                };
                string json = JSONHelper.DictionaryToJson(d);
                RestClient rc = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, json, "/config/getconfig");
                string d1 = rc.MakeRequest();
                if (d1 != "")
                {
                    objConfig = JSONHelper.JsonDeserialize<ApplicationConfig>(d1);
                }
                return objConfig;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        protected void btnSelectGroup_Click(object sender, EventArgs e)
        {
            // Marks a group as chosen, so the following binds load users instead of groups. The
            // group id is stored in view state so paging and sorting can reuse it.
            hdnIsGroupFound.Value = "true";
            GridViewRow row = (GridViewRow)((Button)sender).NamingContainer;
            var key = grvADGroupList.DataKeys[row.RowIndex].Values;
            string groupId = key["GroupId"].ToString();
            ViewState["GroupId"] = groupId;
            BindADUsers(false, groupId);
        }
    }
    /// <summary>
    /// Holds one row of the user grid. Username, FirstName, LastName and EmailId are read back by
    /// these names from the grid's data keys when importing.
    /// </summary>
    public class ADUsrs
    {
        public string Username { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailId { get; set; }
    }
}
