/*
 * Lists active roles in a grid that can be sorted and paged, fetching one page at a time from the
 * user service. From the list the user can delete the checked roles or open the details page to
 * add or edit a role. The sort column and direction are kept in view state, page number and size
 * come from the paging control and the page-size dropdown, and every change to them calls
 * BindRoles again. Add and edit pass the requested action to the details page through session
 * values, and a save there comes back as SessionHandler.IsSaved, which the first load here shows
 * once and then clears.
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
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class frmRoleManagement : BasePage
    {
        #region Properties

        /// <summary>
        /// Empty until it is set; with an empty value GetSortColumnIndex matches no column and no
        /// arrow is drawn.
        /// </summary>
        public string SortExpression
        {
            get { return (ViewState["SortExpression"] == null) ? string.Empty : ViewState["SortExpression"].ToString(); }
            set { ViewState["SortExpression"] = value; }
        }

        /// <summary>
        /// Falls back to DESC when nothing is stored, but Page_Load stores ASC on the first
        /// request.
        /// </summary>
        private string SortDirection
        {
            get { return (ViewState["SortDirection"] == null) ? "DESC" : ViewState["SortDirection"].ToString(); }
            set { ViewState["SortDirection"] = value; }
        }

        #endregion
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Page.Title = @"eInspection -Role management";

                divMessage.Visible = false;

                // Bind the event to the control of userpager
                ucPaging.PageIndexChanged = grvRoleList_PageIndexChanging;

                if (!IsPostBack)
                {
                    // IsSaved is cleared together with the other values shared with the details
                    // page, so the success message appears only once.
                    if (SessionHandler.IsSaved)
                    {
                        ClearSessionVariables();
                        ShowSuccessMessage("Role details saved successfully");
                    }
                    SortExpression = "RoleName";
                    SortDirection = "ASC";
                    BindRoles();
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        private void BindRoles()
        {
            try
            {
                // The filter asks for active roles only, and it is sent as a serialized
                // WhereClauseList object.
                List<WhereClause> whereClauseList = new List<WhereClause>();
                WhereClauseList objWhereClauseList = new WhereClauseList();
                WhereClause obj = null;
                obj = new WhereClause();
                obj.Key = "R.IsActive";
                obj.Value = "1";
                whereClauseList.Add(obj);
                objWhereClauseList.whereclauselist = whereClauseList.ToArray();

                // The page size always comes from ddlPageSize here, which overrides any size the
                // pager passed in before this call.
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                grvRoleList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                UserInfo loggedInUserInfo = SessionHandler.CurrentUser;
                List<UserRole> roleList = null;
                Dictionary<string, string> parameterList = new Dictionary<string, string>();
                parameterList.Add("userid", loggedInUserInfo.UserId.ToString());
                parameterList.Add("accesstoken", loggedInUserInfo.AccessToken.ToString());
                parameterList.Add("pagenumber", ucPaging.CurrentPage.ToString());
                parameterList.Add("pagesize", ddlPageSize.SelectedValue);
                parameterList.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(objWhereClauseList));
                // Builds the ordering text, for example "RoleName ASC" after the first load.
                parameterList.Add("orderby", SortExpression + ' ' + SortDirection);
                string inputJson = JSONHelper.DictionaryToJson(parameterList).Replace("}\"", "}");
                RestClient rcRole = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJson, "/roles");
                string resultJson = rcRole.MakeRequest();

                if (resultJson != "")
                {
                    roleList = JSONHelper.JsonDeserialize<List<UserRole>>(resultJson);
                }
                else
                {
                    roleList = null;
                }

                if (roleList != null && roleList.Count > 0)
                {
                    // TotalRecords on the first item is the total across all pages; when no rows
                    // come back, ucPaging.TotalCount keeps its previous value.
                    ucPaging.TotalCount = roleList[0].TotalRecords;
                }

                // A null list binds an empty grid.
                grvRoleList.DataSource = roleList;
                grvRoleList.DataBind();

                SetPageContext();
            }
            catch (System.Net.WebException webExcp)
            {
                ExceptionHandler.GetExceptionInfo(webExcp);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Shows or hides the pager and writes the record range. For example, with 25 records and a
        /// page size of 10, page 1 shows "Displaying 1 to 10 of 25 records".
        /// </summary>
        private void SetPageContext()
        {
            try
            {
                if (ucPaging.TotalCount > 0)
                {
                    // The pager is shown only when the records span more than one page; otherwise
                    // the current page is reset to 1.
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
                        litDisplayMsg.Text = "Displaying " + (((ucPaging.CurrentPage - 1) * ucPaging.PageSize) + 1) +
                                               " to " + ((ucPaging.CurrentPage * ucPaging.PageSize) > ucPaging.TotalCount ? ucPaging.TotalCount : (ucPaging.CurrentPage * ucPaging.PageSize))
                                                + " of " + ucPaging.TotalCount + " records";
                    }
                    else
                    {
                        // Using decimal keeps the division fractional so Math.Ceiling rounds it
                        // up; 25 records at 10 per page give 2.5, which becomes 3 pages.
                        decimal totalCount = ucPaging.TotalCount;
                        int maxPageNumber = 0;

                        int pageNumber = ucPaging.CurrentPage;
                        int totalPages = Convert.ToInt32(Math.Ceiling(totalCount / ucPaging.PageSize));
                        // If the current page is past the last page, for example because the total
                        // shrank, the message steps back one page; ucPaging.CurrentPage itself is
                        // not changed.
                        if (pageNumber > totalPages)
                        {
                            pageNumber--;
                        }

                        if (ucPaging.TotalCount >= ucPaging.PageSize * pageNumber)
                        {
                            maxPageNumber = ucPaging.PageSize * pageNumber;
                        }
                        else
                        {
                            // For a partly filled last page the upper bound is the full pages plus
                            // the remainder; with 25 records, size 10 and page 3 this gives 10 * 2
                            // + 5 = 25, and the lower bound is 21.
                            maxPageNumber = ucPaging.TotalCount > ucPaging.PageSize * pageNumber ? ucPaging.TotalCount :
                                            ucPaging.PageSize * (pageNumber - 1) + ucPaging.TotalCount % ucPaging.PageSize;
                        }
                        int minPageNumber = ucPaging.PageSize * (pageNumber - 1) + 1;

                        litDisplayMsg.Text = "Displaying " + minPageNumber + " to " + maxPageNumber +
                                              " of " + totalCount + " records";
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
        /// Returns the index of the grid column whose SortExpression equals the current one, or -1
        /// when there is no match or an error, in which case grvRoleList_RowDataBound adds no
        /// arrow.
        /// </summary>
        private int GetSortColumnIndex()
        {
            try
            {

                // Iterate through the Columns collection to determine the index
                // of the column being sorted
                foreach (DataControlField field in grvRoleList.Columns)
                {
                    if (!field.SortExpression.Equals(string.Empty) && field.SortExpression == SortExpression)
                    {
                        return grvRoleList.Columns.IndexOf(field);
                    }

                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return -1;
        }

        /// <summary>
        /// Appends an up caret for ASC, or a down caret otherwise, to the text of the header cell's
        /// first control, which is treated as the sort LinkButton. A header cell with no controls
        /// gets no arrow.
        /// </summary>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                string sortImage = string.Empty;
                string imageUp = @" <i class=""fa fa-caret-up fa-lg""></i>";
                string imageDown = @" <i class=""fa fa-caret-down fa-lg""></i>";
                // Determine which image should be shown
                if (ViewState["SortDirection"].ToString() == "ASC")
                {
                    sortImage = imageUp;
                }
                else
                {
                    sortImage = imageDown;
                }

                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text += sortImage;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Uses the same banner as ShowSuccessMessage with the error style and icon; its own
        /// failures are only logged.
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
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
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
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Resets the values shared with the details page, so an old action, id or saved flag does
        /// not carry over into the next visit.
        /// </summary>
        private void ClearSessionVariables()
        {
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;
        }
        /// <summary>
        /// Clicking the current sort column flips its direction, and clicking a different column
        /// starts it ascending. For example, with RoleName ASC a click on RoleName gives RoleName
        /// DESC, and a click on another column then sorts that column ASC.
        /// </summary>
        protected void grvRoleList_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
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

                BindRoles();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// This event is raised each time when you click on the page number on UserPageer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvRoleList_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                // Copies the page, section and size from the pager that raised the event into
                // ucPaging. BindRoles then sends CurrentPage as pagenumber, so the service returns
                // only that page.
                int pageIndex = (sender as UserControls_GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = pageIndex;

                int pageSection = (sender as UserControls_GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = pageSection;

                int pageSize = (sender as UserControls_GridPagingControl).PageSize;
                ucPaging.PageSize = pageSize;
                grvRoleList.PageSize = pageSize;

                // Subtracting one turns the pager's page number into the grid's zero-based
                // PageIndex.
                grvRoleList.PageIndex = e.NewPageIndex - 1;

                BindRoles();
            }
            catch (Exception ex)
            {

                ExceptionHandler.LogException(ex);
            }
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //Call the Reset method on Paging control so the control will display the paging from the intial state
                ucPaging.ResetPaging();

                //Once the user changed the Page size, group will be re-bind             
                if (ddlPageSize.SelectedValue != null)
                {
                    BindRoles();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

        }

        /// <summary>
        /// The header row is bound again on each DataBind, so the arrow follows the current sort
        /// after every rebind.
        /// </summary>
        protected void grvRoleList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                //Add sorting image to the appropriate column
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    int columnIndex = GetSortColumnIndex();
                    if (columnIndex != -1)
                    {
                        ShowSortImage(columnIndex, e.Row);
                    }
                }
                else if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Literal ltrId = (Literal)e.Row.FindControl("litRoleId");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void btnUpdateGrid_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// CommandArgument must hold a numeric role id for Convert.ToInt32. Passing false to
        /// Redirect lets the page finish its lifecycle instead of ending the response at once.
        /// </summary>
        protected void lnkEditRole_Click(object sender, EventArgs e)
        {
            LinkButton btnEdit = (LinkButton)sender;
            SessionHandler.CallFor = "edit";
            SessionHandler.EditedID = Convert.ToInt32(btnEdit.CommandArgument);

            Response.Redirect("frmRoleDetails.aspx", false);
        }

        protected void lnkAddMe_ServerClick(object sender, EventArgs e)
        {
            // Only CallFor is set here; EditedID keeps whatever value it had.
            SessionHandler.CallFor = "new";
            Response.Redirect("frmRoleDetails.aspx", false);
        }

        /// <summary>
        /// Sends one remove request for each checked row, each inside its own try, so a failure on
        /// one role does not stop the others. cnt counts the checked rows, and deletedList collects
        /// the names of roles that got a non-null boolean reply.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            String roleid = "";
            String roleName = "";
            String deletedList = "";
            int cnt = 0;
            UserInfo loggedInUserInfo = SessionHandler.CurrentUser;
            foreach (GridViewRow hdr in grvRoleList.Rows)
            {

                CheckBox cbox = (CheckBox)hdr.FindControl("chkRole");
                if (cbox.Checked)
                {
                    cnt = cnt + 1;
                    roleid = ((Literal)hdr.FindControl("litRoleId")).Text.Trim();
                    roleName = ((Literal)hdr.FindControl("litRoleName")).Text.Trim();
                    try
                    {
                        Dictionary<string, string> parameterList = new Dictionary<string, string>();
                        parameterList.Add("accesstoken", loggedInUserInfo.AccessToken.ToString());
                        parameterList.Add("userid", loggedInUserInfo.UserId.ToString());
                        parameterList.Add("roleid", roleid);
                        parameterList.Add("modifiedby", loggedInUserInfo.UserName.ToString());
                        string inputJson = JSONHelper.DictionaryToJson(parameterList);
                        RestClient rcRole = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJson, "/role/remove");
                        string resultJson = rcRole.MakeRequest();
                        // Any non-null reply counts as deleted, whatever boolean it holds.
                        // Reading the reply throws on one that is not a boolean, and the catch
                        // then skips that role.
                        if (resultJson != null)
                        {
                            Boolean Deleted = JSONHelper.JsonDeserialize<bool>(resultJson);
                            deletedList += roleName + ",";
                        }
                    }
                    catch (System.Net.WebException webExcp)
                    {
                        ExceptionHandler.GetExceptionInfo(webExcp);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogException(ex);
                    }
                }
            }
            // When no row is checked, the user sees the selection prompt and the service is never
            // called.
            if (cnt == 0)
            {
                try
                {
                    ShowErrorMessage("Please select the Role.");
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogException(ex);
                }
            }
            else
            {
                // One collected name is enough for the success message and a rebind, so a partial
                // delete is reported as success.
                if (deletedList != "")
                {
                    ShowSuccessMessage("Role details deleted successfully");
                    BindRoles();
                }
                else
                {
                    ShowErrorMessage("Role details not deleted successfully,Please try again!");
                }
            }
        }
        #endregion
    }
}
