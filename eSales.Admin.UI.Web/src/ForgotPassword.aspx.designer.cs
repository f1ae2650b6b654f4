namespace eSales.Admin.UI.Web
{
    public partial class ForgotPassword
    {
        protected global::System.Web.UI.WebControls.Literal ltrlGoogleAnalytics;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmForgetPassword;

        protected global::System.Web.UI.WebControls.Label lblForgetPwd;

        protected global::System.Web.UI.WebControls.Literal litText;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;

        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ForgetPassword;

        protected global::System.Web.UI.WebControls.TextBox txtUserId;

        protected global::System.Web.UI.WebControls.TextBox txtMailAddrs;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
