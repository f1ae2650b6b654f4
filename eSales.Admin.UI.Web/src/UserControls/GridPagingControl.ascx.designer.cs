namespace eSales.Admin.UI.Web.UserControls
{
    public partial class GridPagingControl
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pagination;

        protected global::System.Web.UI.WebControls.LinkButton lnkFirst;

        protected global::System.Web.UI.WebControls.LinkButton lnkPrevious;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pagingcontrol;

        protected global::System.Web.UI.WebControls.LinkButton lnkNext;

        protected global::System.Web.UI.WebControls.LinkButton lnkLast;
    }
}
