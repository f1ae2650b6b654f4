namespace MELNELIN.eInspectionAdmin
{
    public partial class frmRoleDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.WebControls.TextBox txtRoleName;
        protected global::System.Web.UI.WebControls.HiddenField hdnValidRoleName;
        protected global::System.Web.UI.WebControls.TextBox txtRoleDesc;
        protected global::System.Web.UI.WebControls.GridView grvRoleMenuMap;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
