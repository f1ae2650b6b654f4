/*
 * Shows a paged, sortable grid of logged errors from the error service. The sort column and
 * direction are kept in ViewState, the paging state in the ucPaging control, and the page size
 * comes from ddlPageSize. Each sort, page change and page-size change ends in BindErrors, which
 * posts the page number, size and a "column direction" order string, binds the grid, and then
 * calls SetPageContext to set the pager's visibility and the "Displaying x to y of z records"
 * text. While rows bind, a caret is added to the sorted column's header and each row links to
 * frmExceptionDetails by error id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;
using System.Data;
using System.Web.Security;

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// This is for error log
    /// </summary>
    public partial class frmExceptions : App_Code.BasePage
    {
        #region PROPERTIES

        /// <summary>
        /// Kept in ViewState so it survives postbacks; it reads as an empty string until set.
        /// </summary>
        public string SortExpression
        {
            get { return ViewState["SortExpression"] as string ?? string.Empty; }
            set { ViewState["SortExpression"] = value; }
        }

        /// <summary>
        /// Reads as "DESC" until set; the only values written are "ASC" and "DESC".
        /// </summary>
        private string SortDirection
        {
            get { return ViewState["SortDirection"] as string ?? "DESC"; }
            set { ViewState["SortDirection"] = value; }
        }

        #endregion PROPERTIES

        #region METHODS

        private void BindErrors()
        {
            try
            {
                // The pager and the grid both take their size from the dropdown, whose selected
                // value must parse as an integer.
                ucPaging.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                grvExceptionList.PageSize = Convert.ToInt32(ddlPageSize.SelectedValue);
                UserInfo _CurrentUser = App_Code.SessionHandler.CurrentUser;
                List<ErrorInfo> _Errors = null;
                // An empty whereclause means no filter, and orderby joins column and direction,
                // for example "ErrorID DESC".
                var dictionary = new Dictionary<string, string>
                            {
                                {"userid", _CurrentUser.UserId.ToString()},
                                {"accesstoken", _CurrentUser.AccessToken.ToString()},
                                {"pagenumber", ucPaging.CurrentPage.ToString()},
                                {"pagesize", ddlPageSize.SelectedValue},
                                {"whereclause", ""},
                                {"orderby", SortExpression + " " + SortDirection}
                            };
                string reqvalue = JSONHelper.DictionaryToJson(dictionary);
                RestClient _client = new RestClient(App_Code.Constants.ERROR_SVC_EP, HttpVerb.POST, reqvalue, "/exception/errorinfo");
                var jsonString = _client.MakeRequest();
                if (jsonString != "")
                {
                    _Errors = JSONHelper.JsonDeserialize<List<ErrorInfo>>(jsonString);
                }
                else
                {
                    _Errors = null;
                }
                // The total is read from the first row's TotalRecords; with a null or empty list,
                // TotalCount keeps its previous value.
                if (_Errors != null)
                {
                    if (_Errors.Count > 0)
                    {
                        ucPaging.TotalCount = _Errors[0].TotalRecords;
                    }
                }
                // Binding a null source shows an empty grid.
                grvExceptionList.DataSource = _Errors;
                grvExceptionList.DataBind();
                // Called after the bind so that the pager text uses the TotalCount just set.
                SetPageContext();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetPageContext()
        {
            try
            {
                // The pager is shown only when the records fill more than one page; otherwise it
                // is hidden and set back to page 1.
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
                        // On page 1 the range is 1 to the smaller of the page size and the total:
                        // with size 10 and 25 records it reads "Displaying 1 to 10 of 25 records",
                        // and with 7 records "Displaying 1 to 7 of 7 records".
                        litDisplayMsg.Text = "Displaying " + (((ucPaging.CurrentPage - 1) * ucPaging.PageSize) + 1) + " to " + ((ucPaging.CurrentPage * ucPaging.PageSize) > ucPaging.TotalCount ? ucPaging.TotalCount : (ucPaging.CurrentPage * ucPaging.PageSize)) + " of " + ucPaging.TotalCount + " records";
                    }
                    else
                    {
                        // The total is a decimal so the division below is not integer division: 25
                        // / 10 = 2.5, and Math.Ceiling gives 3 pages.
                        decimal totalRecords = ucPaging.TotalCount;
                        int last_display_no = 0;
                        int temp = ucPaging.CurrentPage;
                        int TotalPageNos = Convert.ToInt32(Math.Ceiling(totalRecords / ucPaging.PageSize));
                        // If the current page is past the last page, for example after the total
                        // shrank, the range is worked out for one page earlier; it steps back only
                        // once.
                        if (temp > TotalPageNos)
                            temp--;
                        // For a full page the range ends at size times page: page 2 of size 10
                        // with 25 records ends at 20.
                        if (ucPaging.TotalCount >= (ucPaging.PageSize * temp))
                        {
                            last_display_no = (ucPaging.PageSize * temp);
                        }
                        else
                        {
                            // For a partial last page the range ends at size times (page − 1) plus
                            // the remainder: page 3 of size 10 with 25 records gives 20 + 25 % 10
                            // = 25.
                            if (ucPaging.TotalCount > (ucPaging.PageSize * (temp)))
                                last_display_no = ucPaging.TotalCount;
                            else
                                last_display_no = (ucPaging.PageSize * (temp - 1)) + (ucPaging.TotalCount % ucPaging.PageSize);
                        }
                        // The range starts one past the previous pages, so page 3 of size 10
                        // starts at 21 and reads "Displaying 21 to 25 of 25 records".
                        int first_display_no = ((ucPaging.PageSize * (temp - 1)) + 1);
                        litDisplayMsg.Text = "Displaying " + first_display_no + " to " + last_display_no + " of " + totalRecords + " records";
                    }
                }
                else
                {
                    // With no records, both the pager and the count text are hidden.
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
        /// method to get sorted column
        /// </summary>
        /// <returns>returns column index</returns>
        private int GetSortColumnIndex()

        {
            try
            {
                // Returns the index of the first column whose non-empty SortExpression equals the
                // current one, or −1 when none matches; columns without a sort expression are
                // skipped.
                foreach (DataControlField col in grvExceptionList.Columns)
                {
                    if (!col.SortExpression.Equals(string.Empty))
                    {
                        if (col.SortExpression == SortExpression)
                        {
                            return grvExceptionList.Columns.IndexOf(col);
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
        /// <summary>
        /// mehtod to grid header image
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="HeaderRow"></param>
        private void ShowSortImage(int columnIndex, GridViewRow HeaderRow)
        {
            try
            {
                string _UpArrow = string.Empty;
                string _ImageUp = " <i class=\"fa fa-caret-up fa-lg\"></i>";
                string _ImageDown = " <i class=\"fa fa-caret-down fa-lg\"></i>";

                // Reads ViewState directly rather than the property, so it depends on
                // SortDirection having been stored already, which Page_Load does on the first
                // request; "ASC" gets an up caret and anything else a down caret.
                if (ViewState["SortDirection"].ToString() == "ASC")
                {
                    _UpArrow = _ImageUp;
                }
                else
                {
                    _UpArrow = _ImageDown;
                }
                // Only a header cell with a control gets the caret. The first control is taken as
                // the sort LinkButton, and its text gets the icon markup appended.
                if (HeaderRow.Cells[columnIndex].Controls.Count > 0)
                {
                    (HeaderRow.Cells[columnIndex].Controls[0] as LinkButton).Text += _UpArrow;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion METHODS

        #region EVENTS
        /// <summary>
        /// pageload event
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Assigned on every request, postbacks included, so the pager's delegate points at
                // this page's handler when it raises its event; plain assignment replaces any
                // handler set earlier.
                ucPaging.PageIndexChanged = new EventHandler<UserControls.PageChangedEventArgs>(grvExceptionList_PageIndexChanging);
                if (!IsPostBack)
                {
                    // The first view lists errors by ErrorID, newest first.
                    SortExpression = "ErrorID";
                    SortDirection = "DESC";
                    BindErrors();
                }
                if (App_Code.SessionHandler.AppConfigs != null)
                {
                    if (App_Code.SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                    {
                        this.Page.Header.Controls.Add(
                            new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminBody));

                    }
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// grid sorting event
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void grvExceptionList_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Clicking the same column again switches between ASC and DESC; clicking a
                // different column always starts at ASC. Example: ErrorID DESC, then clicking
                // ErrorID gives ErrorID ASC. The current page is not reset here.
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
                // The new column is stored only after the comparison above, which needs the
                // previous value.
                SortExpression = e.SortExpression;
                BindErrors();
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Grid page index change event
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void grvExceptionList_PageIndexChanging(object sender, UserControls.PageChangedEventArgs e)
        {
            try
            {
                // The page, section and size come from the sender cast to GridPagingControl; a
                // sender of any other type makes the cast null and the access throw, and the catch
                // block logs it.
                int newpageindex = (sender as UserControls.GridPagingControl).CurrentPage;
                ucPaging.CurrentPage = newpageindex;
                int newsection = (sender as UserControls.GridPagingControl).CurrentSection;
                ucPaging.CurrentSection = newsection;
                int pageSize = (sender as UserControls.GridPagingControl).PageSize;
                ucPaging.PageSize = pageSize;
                grvExceptionList.PageSize = pageSize;
                // The pager's index starts at 1 and the grid's at 0, so 1 is subtracted; the
                // request itself still uses ucPaging.CurrentPage.
                grvExceptionList.PageIndex = e.NewPageIndex - 1;
                BindErrors();
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Page size change event
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Paging is reset before rebinding so that a new page size starts from the pager's
                // reset state and not from a page that may no longer exist.
                ucPaging.ResetPaging();
                if (ddlPageSize.SelectedValue != null)
                {
                    BindErrors();
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        protected void grvExceptionList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                switch (e.Row.RowType)
                {
                    case DataControlRowType.Header:
                        // Only the header row gets the caret, and only when the current sort
                        // column is found among the grid's columns.
                        int columnIndex = GetSortColumnIndex();
                        if (columnIndex != -1)
                        {
                            ShowSortImage(columnIndex, e.Row);
                        }
                        break;
                    case DataControlRowType.DataRow:
                        // Each data row's literal litErrorId supplies the id that
                        // frmExceptionDetails reads from the id query-string value; both controls
                        // must exist in the row template, or the cast or the dereference throws
                        // and is logged.
                        Literal _UserID = (Literal)e.Row.FindControl("litErrorId");
                        HyperLink _editUser = (HyperLink)e.Row.FindControl("lnkViewError");
                        _editUser.NavigateUrl = "~/frmExceptionDetails.aspx?callFor=edit&id=" + _UserID.Text.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }
        #endregion EVENTS
    }
}
