namespace MELNELIN.eInspectionAdmin
{
    public partial class frmUserManagement
    {
        protected global::System.Web.UI.WebControls.TextBox txtboxSrchbyUsername;
        protected global::System.Web.UI.WebControls.TextBox txtboxSrchbyFullname;
        protected global::System.Web.UI.WebControls.DropDownList drpRoleList;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnClearAll;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWarning;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl warnStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblWarning;
        protected global::System.Web.UI.WebControls.Literal litDisplayMsg;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.WebControls.Button btnUpdateGrid;
        protected global::System.Web.UI.WebControls.GridView grvUserList;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkAddMe;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkImportADUser;
        protected UserControls_GridPagingControl ucPaging;
    }
}
