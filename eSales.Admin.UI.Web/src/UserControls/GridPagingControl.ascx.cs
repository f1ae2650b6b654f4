using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eSales.Admin.UI.Web.UserControls
{
    /// <summary>
    /// Grid Paging User Control provides the paging functionality for a grid. Paging is enabled by specifying the 
    /// paging controls such as next, last, first, previous and page numbers grid. The number of pages per page and 
    /// the total count that have to be displayed is also mentioned. User control will decide the number of pages 
    /// to be displayed normally as '1,2,3...10'. Specifying the number of pages displayed will partition the paging.
    /// For example, for total number of pages per page '3', the pages would be partitioned as 
    /// '1,2,3,“4,5,6,” “7,8,9’. 
    /// </summary>
    public partial class GridPagingControl : UserControl
    {
        /// <summary>
        /// This is a public delegate field rather than an event, so it is invoked only after the
        /// null check.
        /// </summary>
        public EventHandler<PageChangedEventArgs> PageIndexChanged;
        private decimal maxnoofpages;
        private decimal totalnoofpages;

        /// <summary>
        /// User control will decide the number of pages to be displayed 
        /// normally as '1,2,3...10'. 
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int TotalCount
        {
            get
            {
                if (ViewState["TotalCount"] != null)
                {
                    return Convert.ToInt32(ViewState["TotalCount"]);
                }
                return 0;
            }
            set
            {
                ViewState["TotalCount"] = value;
                // Setting the count rebuilds the links at once, so PageSize and
                // NumberOfPagesDisplayed should be set before TotalCount.
                DoPaging();
            }
        }

        /// <summary>
        /// Get or Set the value based on the count bussiness rule.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int TotalAvailableCount
        {
            get
            {
                if (ViewState["TotalAvailableCount"] != null)
                {
                    return Convert.ToInt32(ViewState["TotalAvailableCount"]);
                }
                return 0;
            }
            set
            {
                ViewState["TotalAvailableCount"] = value;
            }
        }

        /// <summary>
        /// Specifies the total number of records per page.
        /// </summary>
        [System.ComponentModel.DefaultValue(9)]
        public int PageSize
        {
            get
            {
                if (ViewState["PageSize"] != null)
                {
                    return Convert.ToInt32(ViewState["PageSize"]);
                }
                return 9;
            }
            set
            {
                ViewState["PageSize"] = value;
            }
        }

        /// <summary>
        /// Specifies the numbers of pages to be displayed. User control will decide the logic of grouping of 
        /// the pages based on the number of pages to be displayed. For example, for the number of pages to 
        /// be displayed '3', the pages would be grouped into 
        /// '1,2,3,“4,5,6,” “7,8,9’. 
        /// </summary>
        [System.ComponentModel.DefaultValue(9)]
        public int NumberOfPagesDisplayed
        {
            get
            {
                if (ViewState["NumberOfPagesDisplayed"] != null)
                {
                    return Convert.ToInt32(ViewState["NumberOfPagesDisplayed"]);
                }
                return 9;
            }
            set
            {
                ViewState["NumberOfPagesDisplayed"] = value;
            }
        }

        /// <summary>
        /// This control is used to decide whether to show the page size dropdown.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowPageSize
        {
            get
            {
                if (ViewState["ShowPageSize"] != null)
                {
                    return Convert.ToBoolean(ViewState["ShowPageSize"]);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                ViewState["ShowPageSize"] = value;
            }
        }

        /// <summary>
        /// The page is 1-based and defaults to 1. It is stored in ViewState so it survives
        /// postbacks.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                if (ViewState["CurrentPage"] != null)
                {
                    return Convert.ToInt32(ViewState["CurrentPage"]);
                }
                return 1;
            }
            set
            {
                ViewState["CurrentPage"] = value;
            }
        }

        /// <summary>
        /// The section is the 0-based index of the block of page links being shown.
        /// </summary>
        public int CurrentSection
        {
            get
            {
                if (ViewState["CurrentSection"] != null)
                {
                    return Convert.ToInt32(ViewState["CurrentSection"]);
                }
                return 0;
            }
            set
            {
                ViewState["CurrentSection"] = value;
            }
        }

        /// <summary>
        /// Running again after the click handlers have changed CurrentSection and CurrentPage makes
        /// the rendered links show the new position.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            DoPaging();
        }

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            DoPaging();
        }

        protected void lnkPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                if (CurrentSection > 0)
                {
                    // The section moves back by one while the target page comes from
                    // CommandArgument, so the two must stay in step with SetPageSections.
                    CurrentSection = CurrentSection - 1;
                }
                CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                ViewState["CurrentPage"] = CurrentPage;
                // Rows are reported as a start offset and an end bound, (page-1)*PageSize and
                // page*PageSize. Page 3 with PageSize 9 gives 18 and 27. The end is not capped at
                // TotalCount, so on the last page the hosting grid has to clamp it.
                PageChangedEventArgs args = new PageChangedEventArgs(CurrentPage, (CurrentPage - 1) * PageSize, CurrentPage * PageSize);
                if (PageIndexChanged != null)
                {
                    PageIndexChanged(this, args);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void lnkNext_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                // maxnoofpages must be refreshed by CalculatePages first. It is a field, not
                // ViewState, so it holds no value across postbacks.
                if (CurrentSection < maxnoofpages)
                {
                    CurrentSection = CurrentSection + 1;
                }
                CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs args = new PageChangedEventArgs(CurrentPage, (CurrentPage - 1) * PageSize, CurrentPage * PageSize);
                if (PageIndexChanged != null)
                {
                    PageIndexChanged(this, args);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void lnkFirst_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                if (CurrentSection < maxnoofpages)
                {
                    CurrentSection = 0;
                }
                if (CurrentPage > 1)
                {
                    CurrentPage = 1;
                }
                lnkPrevious.Enabled = false;
                lnkPrevious.Visible = false;
                lnkPrevious.CommandArgument = "0";
                ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs args = new PageChangedEventArgs(CurrentPage, (CurrentPage - 1) * PageSize, CurrentPage * PageSize);
                if (PageIndexChanged != null)
                {
                    PageIndexChanged(this, args);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void lnkLast_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                if (CurrentSection < maxnoofpages)
                {
                    // The last section is maxnoofpages-1 because sections are counted from zero.
                    CurrentSection = Convert.ToInt32(maxnoofpages - 1);
                }
                // totalnoofpages is a whole number after Math.Ceiling, so the conversion does not
                // round.
                CurrentPage = Convert.ToInt32(totalnoofpages);
                lnkNext.Enabled = false;
                lnkNext.Visible = false;
                lnkNext.CommandArgument = "0";
                ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs args = new PageChangedEventArgs(CurrentPage, (CurrentPage - 1) * PageSize, CurrentPage * PageSize);
                if (PageIndexChanged != null)
                {
                    PageIndexChanged(this, args);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void LinkButton_Click(object sender, EventArgs e)
        {
            // Only the page changes here. The section stays as it is because the clicked link
            // always belongs to the current section.
            CalculatePages();
            CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
            PageChangedEventArgs args = new PageChangedEventArgs(CurrentPage, (CurrentPage - 1) * PageSize, CurrentPage * PageSize);
            if (PageIndexChanged != null)
            {
                PageIndexChanged(this, args);
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Calculates and creates the paging control. This method calculates the total number of pages based
        /// on the total count, page size and the number of pages to be displayed. It creates the sections of 
        /// pages and link button controls for each page. Pagination is done based on the available data.
        /// </summary>
        public void DoPaging()
        {
            CalculatePages();
            // With no records the control is hidden, and the links are neither built nor updated.
            if (totalnoofpages == 0 && TotalCount == 0)
            {
                pagination.Visible = false;
                return;
            }
            pagination.Visible = true;
            // A single page needs no pager, but CreatePaging and SetPageSections still run to keep
            // the link state current.
            if (totalnoofpages < 2)
            {
                pagination.Visible = false;
            }
            else
            {
                pagination.Visible = true;
            }
            CreatePaging();
            SetPageSections();
        }
        #endregion

        #region private Methods
        protected void CreatePaging()
        {
            //pagecount set in calculate page

            if ((TotalCount) > PageSize)
            {
                // The page links are dynamic controls and are rebuilt on every call. Page_Load
                // must rebuild them before postback events run so that the clicked link exists to
                // raise its Click.
                pagingcontrol.Controls.Clear();
                // Section s shows pages s*N+1 to s*N+N, where N is NumberOfPagesDisplayed. With N
                // 3 and section 1 the links read 4, 5, 6. The loop stops early once a number would
                // pass totalnoofpages, so the last section may be short.
                for (int i = 1; i <= NumberOfPagesDisplayed; i++)
                {
                    if ((i + (CurrentSection * NumberOfPagesDisplayed)) > totalnoofpages)
                    {
                        break;
                    }
                    LinkButton lbtnPaging = new LinkButton();
                    // IDs run 1..N whatever the section, so the rebuilt link has the same ID as
                    // the one that posted back.
                    lbtnPaging.ID = i.ToString();
                    lbtnPaging.CommandArgument = (i + (CurrentSection * NumberOfPagesDisplayed)).ToString();
                    lbtnPaging.Text = (i + (CurrentSection * NumberOfPagesDisplayed)).ToString();
                    lbtnPaging.Click += new EventHandler(LinkButton_Click);
                    pagingcontrol.Controls.Add(lbtnPaging);
                    // The comparison is on strings, which works because both sides come from
                    // int.ToString().
                    if (lbtnPaging.CommandArgument == CurrentPage.ToString())
                    {
                        lbtnPaging.Attributes.Add("class", "active");
                    }
                    else
                    {
                        lbtnPaging.Attributes.Add("class", "");
                    }
                }
            }

        }

        /// <summary>
        /// Page counts are rounded up. For example, 25 records with PageSize 9 give totalnoofpages
        /// 3, and with NumberOfPagesDisplayed 9 that is maxnoofpages 1. A PageSize or
        /// NumberOfPagesDisplayed of zero makes the decimal division throw DivideByZeroException.
        /// </summary>
        private void CalculatePages()
        {
            //Total record is the total number of result
            //page size is the total number of item per page
            //number of pages displayed is the number of pages to be displayed("1,2,3..9..")
            totalnoofpages = Math.Ceiling((decimal)TotalCount / (decimal)PageSize);
            maxnoofpages = Math.Ceiling(totalnoofpages / (decimal)NumberOfPagesDisplayed);
        }

        private void SetPageSections()
        {
            if (CurrentSection == 0) //Disables the previous when currentsection is zero.
            {
                lnkFirst.Enabled = false;
                lnkFirst.Visible = false;
                lnkFirst.CommandArgument = "0";
                lnkPrevious.Enabled = false;
                lnkPrevious.Visible = false;
                lnkPrevious.CommandArgument = "0";
            }
            else
            {
                lnkPrevious.Enabled = true;
                lnkPrevious.Visible = true;
                // Previous points to the last page of the section before. With N 9 and section 1
                // this is page 9.
                lnkPrevious.CommandArgument = (NumberOfPagesDisplayed * CurrentSection).ToString();
                lnkFirst.Enabled = true;
                lnkFirst.Visible = true;
                lnkFirst.CommandArgument = (NumberOfPagesDisplayed * CurrentSection).ToString();
            }

            // maxnoofpages is decimal, so this compares the int section against maxnoofpages minus
            // one, for example 2 when there are 3 sections.
            if (CurrentSection == maxnoofpages - 1)//Disables the next if the section equals to the maxnumberofpages
            {
                lnkNext.Enabled = false;
                lnkNext.Visible = false;
                lnkNext.CommandArgument = "0";
                lnkLast.Enabled = false;
                lnkLast.Visible = false;
                lnkLast.CommandArgument = "0";
            }
            else
            {
                lnkNext.Enabled = true;
                lnkNext.Visible = true;
                // Next points to the first page of the following section. With N 9 and section 1
                // this is page 19.
                lnkNext.CommandArgument = (NumberOfPagesDisplayed * CurrentSection + NumberOfPagesDisplayed + 1).ToString();
                lnkLast.Enabled = true;
                lnkLast.Visible = true;
                lnkLast.CommandArgument = (NumberOfPagesDisplayed * CurrentSection + NumberOfPagesDisplayed + 1).ToString();
            }
        }

        /// <summary>
        /// This sets the position back to the first block and the first page, for use when the
        /// underlying result set changes. The links are not rebuilt until DoPaging runs.
        /// </summary>
        public void ResetPaging()
        {
            CurrentSection = 0;
            CurrentPage = 1;
        }

        #endregion
    }

    /// <summary>
    /// PageChangedEventArgs
    /// </summary>
    public class PageChangedEventArgs : EventArgs
    {
        private int newPageIndex;
        private int newstartRowCount;
        private int newendRowCount;

        public int NewPageIndex
        {
            get
            {
                return newPageIndex;
            }
        }

        public int NewStartRow
        {
            get
            {
                return newstartRowCount;
            }
        }

        public int NewEndRow
        {
            get
            {
                return newendRowCount;
            }
        }


        public PageChangedEventArgs(int newpageindex, int newstartrowcount, int newendrowcount)
        {
            newPageIndex = newpageindex;
            newstartRowCount = newstartrowcount;
            newendRowCount = newendrowcount;
        }
    }
}
