namespace eSales.Admin.UI.Web
{
    public partial class frmADUsers
    {
        protected global::System.Web.UI.WebControls.Label lblADUsers;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;

        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ADUsers;

        protected global::System.Web.UI.WebControls.Panel pnlSearchCriteria;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl rb_li_azuread;

        protected global::System.Web.UI.WebControls.RadioButton rbUser;

        protected global::System.Web.UI.WebControls.RadioButton rbGroup;

        protected global::System.Web.UI.WebControls.HiddenField hdnIsGroupFound;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtFullname;

        protected global::System.Web.UI.WebControls.TextBox txtAzureUserName;

        protected global::System.Web.UI.WebControls.TextBox txtGroupName;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnClearAll;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl litDisplayMsg;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvuserList;

        protected global::System.Web.UI.WebControls.GridView grvADUserList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvgroupList;

        protected global::System.Web.UI.WebControls.GridView grvADGroupList;

        protected global::eSales.Admin.UI.Web.UserControls.GridPagingControl ucPaging;
    }
}
