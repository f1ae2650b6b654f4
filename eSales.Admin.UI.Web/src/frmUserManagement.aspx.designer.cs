namespace eSales.Admin.UI.Web
{
    public partial class frmUserManagement
    {
        protected global::System.Web.UI.UpdatePanel upUserList;
        protected global::System.Web.UI.WebControls.Literal ltrHeading;
        protected global::System.Web.UI.WebControls.Panel pnlSearchCriteria;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtboxSrchbyFullname;
        protected global::System.Web.UI.WebControls.DropDownList drpRoleList;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnClearAll;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divClearAllHeader;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Literal litClearAllHeader;
        protected global::System.Web.UI.WebControls.HiddenField hdnMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWarning;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl warnStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblWarning;
        protected global::System.Web.UI.WebControls.Literal litDisplayMsg;
        protected global::System.Web.UI.WebControls.Literal litPageSize;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.WebControls.Button btnUpdateGrid;
        protected global::System.Web.UI.WebControls.GridView grvUserList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAddNew;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkAddMe;
        protected global::System.Web.UI.WebControls.Literal ltrAddNew;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkImportADUser;
        protected global::System.Web.UI.WebControls.Literal ltrImportADUser;
        protected global::eSales.Admin.UI.Web.UserControls.GridPagingControl ucPaging;
        protected global::System.Web.UI.UpdateProgress upProgressUserList;
    }
}
