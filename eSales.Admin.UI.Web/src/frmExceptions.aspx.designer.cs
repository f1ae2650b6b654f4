namespace eSales.Admin.UI.Web
{
    public partial class frmExceptions
    {
        protected global::System.Web.UI.UpdatePanel upExceptionList;
        protected global::System.Web.UI.WebControls.Literal ltrHeading;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divClearAllHeader;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Literal litClearAllHeader;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divExceptionListMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl img;
        protected global::System.Web.UI.WebControls.Literal litErrorMessage;
        protected global::System.Web.UI.WebControls.Literal litDisplayMsg;
        protected global::System.Web.UI.WebControls.Literal litPageSize;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.WebControls.GridView grvExceptionList;
        protected global::eSales.Admin.UI.Web.UserControls.GridPagingControl ucPaging;
        protected global::System.Web.UI.UpdateProgress upProgressExceptionList;
    }
}
