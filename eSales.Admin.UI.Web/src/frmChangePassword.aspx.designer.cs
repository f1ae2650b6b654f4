namespace eSales.Admin.UI.Web
{
    public partial class frmChangePassword
    {
        protected global::System.Web.UI.WebControls.Literal ltrlGoogleAnalytics;
        protected global::System.Web.UI.WebControls.Label lblChangePwd;
        protected global::System.Web.UI.WebControls.Literal litText;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChangePassword;
        protected global::System.Web.UI.WebControls.TextBox txtOldPwd;
        protected global::System.Web.UI.WebControls.TextBox txtNewPwd;
        protected global::System.Web.UI.WebControls.TextBox txtConfrmPwd;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
