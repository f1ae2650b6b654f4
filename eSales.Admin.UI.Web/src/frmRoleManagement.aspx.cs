/*
 * Lists roles in a paged, sortable grid filled from the user service and hands off to
 * frmRoleDetails for adding or editing a role. The sort column and direction live in view state,
 * the page size comes from a drop-down, and the page position comes from the ucPaging control.
 * Each change of sort, page or page size updates that state and then calls BindRoles, which asks
 * the service for just that page and refreshes the "Displaying x to y of z" text. The role id and
 * mode go to the details page through SessionHandler, and that page's IsSaved flag comes back to
 * trigger a one-time success message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;
using eSales.Admin.UI.Web.App_Code;
using eSales.Admin.UI.Web.UserControls;

namespace eSales.Admin.UI.Web
{
    public partial class frmRoleManagement : BasePage
    {
        #region ViewState Declaration
        /// <summary>
        /// Kept in view state so the sort column survives postbacks; an empty string means none has
        /// been set.
        /// </summary>
        public String SortExpression
        {
            get
            {
                if (ViewState["SortExpression"] != null)
                    return (string)ViewState["SortExpression"];
                else
                    return String.Empty;
            }
            set
            {
                ViewState["SortExpression"] = value;
            }
        }
        /// <summary>
        /// Falls back to "DESC" when unset, but Page_Load sets "ASC" on the first load before any
        /// binding.
        /// </summary>
        private String SortDirection
        {
            get
            {
                if (ViewState["SortDirection"] != null)
                    return (string)ViewState["SortDirection"];
                else
                    return "DESC";
            }
            set
            {
                ViewState["SortDirection"] = value;
            }
        }
        #endregion

        #region ControlEvents

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
            
                // Hidden on every request, so a message shows only on the request that sets it.
                divMessage.Visible = false;
                // The pager's handler is a plain delegate and isn't kept across requests, so it is
                // assigned on every load, postbacks included.
                ucPaging.PageIndexChanged = new EventHandler<PageChangedEventArgs>(grvRoleList_PageIndexChanging);
                if (!IsPostBack)
                {
                    // frmRoleDetails sets this after a save; clearing it first makes the message
                    // appear only once.
                    if (SessionHandler.IsSaved)
                    {
                        ClearSessionVariables();
                        ShowSuccessMessage("Role details saved successfully");
                    }
                    SortExpression = "RoleName";
                    SortDirection = "ASC";
                    BindRoles();
                }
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
        #endregion

        #region Private Methods

        private void BindRoles()
        {
            try
            {
                // The pager and the grid both take their page size from the drop-down, which is
                // also sent to the service as pagesize.
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                grvRoleList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                UserInfo currentuser = SessionHandler.CurrentUser;

                List<UserRole> listRoles = null;
                // orderby is the column and direction joined by a space, for example "RoleName
                // ASC"; the service is asked only for the page given by ucPaging.CurrentPage.
                string param = JSONHelper.DictionaryToJson(new Dictionary<string, string>()
                {
                    { "userid", currentuser.UserId.ToString()},
                    { "accesstoken", currentuser.AccessToken.ToString() },
                    { "pagenumber", ucPaging.CurrentPage.ToString() },
                    { "pagesize",  ddlPageSize.SelectedValue },
                    { "whereclause","" },
                    { "orderby", SortExpression + " " + SortDirection }
                });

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
                    // The total row count is read from the first returned row. An empty or failed
                    // response leaves TotalCount unchanged, while the grid is still bound to null
                    // and shows no rows.
                    ucPaging.TotalCount = listRoles[0].TotalRecords;
                }

                grvRoleList.DataSource = listRoles;
                grvRoleList.DataBind();
                SetPageContext();
                
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Shows the pager only when the rows fill more than one page, and builds the record range
        /// text from CurrentPage, PageSize and TotalCount.
        /// </summary>
        private void SetPageContext()
        {
            try
            {

                if (ucPaging.TotalCount > 0)
                {
                    if (ucPaging.TotalCount > ucPaging.PageSize)
                    {
                        ucPaging.Visible = true;
                    }
                    else
                    {
                        ucPaging.Visible = false;
                        // With a single page, the pager is hidden and moved back to page 1, so the
                        // text below starts at record 1.
                        ucPaging.CurrentPage = 1;
                    }
                    litDisplayMsg.Visible = true;

                    // With PageSize 10, page 1 of 25 records reads "Displaying 1 to 10 of 25
                    // records"; with 7 records it reads "1 to 7 of 7".
                    if (ucPaging.CurrentPage == 1)
                    {
                        litDisplayMsg.Text = "Displaying " + ((ucPaging.CurrentPage - 1) * ucPaging.PageSize + 1) + " to " +
                            (((ucPaging.CurrentPage * ucPaging.PageSize) > ucPaging.TotalCount) ? ucPaging.TotalCount : ucPaging.CurrentPage * ucPaging.PageSize) +
                            " of " + ucPaging.TotalCount + " records";

                    }
                    else
                    {
                        decimal totalCount = Convert.ToDecimal(ucPaging.TotalCount);
                        int toValue = 0;
                        int noOfPages = ucPaging.CurrentPage;
                        // The page count is rounded up: 25 records at 10 per page gives 3 pages. A
                        // current page beyond that count is pulled back by one.
                        int pages = Convert.ToInt32(Math.Ceiling(totalCount / ucPaging.PageSize));
                        if (noOfPages > pages)
                            noOfPages--;

                        // Page 2 of 25 records at 10 per page: 25 >= 20, so the range ends at 20
                        // and starts at 11.
                        if (ucPaging.TotalCount >= ucPaging.PageSize * noOfPages)
                        {
                            toValue = ucPaging.PageSize * noOfPages;
                        }
                        else
                        {
                            // Page 3 of 25 records at 10 per page: 25 < 30, so the end is 10 * 2 +
                            // 25 % 10 = 25, and the text reads "Displaying 21 to 25 of 25
                            // records".
                            toValue = (ucPaging.TotalCount > (ucPaging.PageSize * noOfPages)) ? ucPaging.TotalCount : (ucPaging.PageSize * (noOfPages - 1)) + (ucPaging.TotalCount % ucPaging.PageSize);
                        }
                        int fromValue = ucPaging.PageSize * (noOfPages - 1) + 1;

                        litDisplayMsg.Text = "Displaying " + fromValue + " to " + toValue + " of " + totalCount + " records";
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
        #endregion

        #region Helper Methods
        /// <summary>
        /// Returns the index of the first column whose non-empty SortExpression matches the current
        /// one, or -1 when no column matches.
        /// </summary>
        private int GetSortColumnIndex()
        {
            // Iterate through the Columns collection to determine the index
            // of the column being sorted.
            try
            {
                foreach (DataControlField field in grvRoleList.Columns)
                {
                    if (!field.SortExpression.Equals(string.Empty) && field.SortExpression == SortExpression)
                    {
                        return grvRoleList.Columns.IndexOf(field);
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
        /// Appends up-caret or down-caret icon markup to the text of the header cell's first
        /// control, which is cast to LinkButton; cells with no controls are left alone. It reads
        /// ViewState directly, so it depends on SortDirection having been set.
        /// </summary>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                string sortimage = string.Empty;
                string sortAscImgUrl = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string sortDescImgUrl = " <i class=\"fa fa-caret-down fa-lg\"></i>";

                if (ViewState["SortDirection"].ToString() == "ASC")
                    sortimage = sortAscImgUrl;
                else
                    sortimage = sortDescImgUrl;

                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    ((LinkButton)HeaderRow.Cells[columnIndex].Controls[0]).Text += sortimage;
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
            SessionHandler.CallFor = string.Empty;
            SessionHandler.EditedID = 0;
            SessionHandler.IsSaved = false;
        }
        #endregion

        #region GridView Events
        /// <summary>
        /// Clicking the current sort column flips the direction; clicking a different column
        /// switches to it in ascending order. The page position is kept, and the grid is reloaded
        /// from the service.
        /// </summary>
        protected void grvRoleList_Sorting(object sender, GridViewSortEventArgs e)
        {

            try
            {
                string sortExpression = Convert.ToString(e.SortExpression);

                if (SortExpression.ToString().CompareTo(sortExpression) == 0)
                {
                    //Clicked on the same field so switch the direction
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
                SortExpression = sortExpression;
                BindRoles();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void grvRoleList_PageIndexChanging(object sender, PageChangedEventArgs e)
        {
            try
            {
                // The sender's page, section and page size are copied onto ucPaging because
                // BindRoles reads them from there; a sender that isn't a GridPagingControl throws
                // here, and the catch below logs it.
                int currentPage = (sender as GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = currentPage;

                int currentSection = (sender as GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = currentSection;

                int PageSize = (sender as GridPagingControl).PageSize;
                ucPaging.PageSize = PageSize;
                grvRoleList.PageSize = PageSize;

                // The pager numbers pages from 1, while GridView.PageIndex numbers them from 0.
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
                // ResetPaging runs before BindRoles reads the newly chosen page size from the
                // drop-down.
                ucPaging.ResetPaging();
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

        protected void grvRoleList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Only the header row gets any work: the caret goes on the column that matches the
                // current sort.
                if (e.Row.RowType == DataControlRowType.Header)
                {
                    // Call the GetSortColumnIndex helper method to determine
                    // the index of the column being sorted.
                    int sortColumnIndex = GetSortColumnIndex();
                    if (sortColumnIndex != -1)
                    {
                        // Call the ShowSortImage helper method to add
                        // a sort direction image to the appropriate
                        // column header. 
                        ShowSortImage(sortColumnIndex, e.Row);
                    }
                }
                else if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Literal ltrRoleId = (Literal)e.Row.FindControl("litRoleId");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);

            }
        }
        #endregion

        #region Button Events
        protected void btnUpdateGrid_Click(object sender, EventArgs e)
        {
            // Not In Use
        }
        /// <summary>
        /// CommandArgument carries the role id; the id and the "edit" mode reach frmRoleDetails'
        /// Page_Load through the session. Passing false to Redirect lets the request finish instead
        /// of aborting the thread.
        /// </summary>
        protected void lnkEditRole_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            SessionHandler.CallFor = "edit";
            SessionHandler.EditedID = Convert.ToInt32(lnk.CommandArgument);
            Response.Redirect("frmRoleDetails.aspx", false);
        }

        protected void lnkAddMe_ServerClick(object sender, EventArgs e)
        {
            // Opens frmRoleDetails in "new" mode; EditedID is left alone because a new role is
            // saved with id 0.
            SessionHandler.CallFor = "new";
            Response.Redirect("frmRoleDetails.aspx", false);
        }
        #endregion


    }
}
