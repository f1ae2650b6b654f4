namespace MELNELIN.eInspectionAdmin
{
    public partial class frmRoleManagement
    {
        protected System.Web.UI.WebControls.Literal ltrHeading;
        protected System.Web.UI.WebControls.Literal litClearAllHeader;
        protected System.Web.UI.WebControls.LinkButton btnShowAll;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divClearAllHeader;
        protected System.Web.UI.WebControls.HiddenField hdnMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected System.Web.UI.WebControls.Literal lblStatusMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected System.Web.UI.WebControls.Button btnDelete;
        protected System.Web.UI.WebControls.Literal litDisplayMsg;
        protected System.Web.UI.WebControls.Literal litPageSize;
        protected System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected System.Web.UI.WebControls.Button btnUpdateGrid;
        protected System.Web.UI.WebControls.GridView grvRoleList;
        protected System.Web.UI.WebControls.Literal ltrAddNew;
        protected System.Web.UI.HtmlControls.HtmlAnchor lnkAddMe;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divAddNew;
        protected UserControls_GridPagingControl ucPaging;
        protected System.Web.UI.UpdatePanel upRoleList;
        protected System.Web.UI.UpdateProgress upProgressRoleList;
    }
}
