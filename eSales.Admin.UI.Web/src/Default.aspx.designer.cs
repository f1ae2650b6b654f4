namespace eSales.Admin.UI.Web
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm commentForm;

        protected global::System.Web.UI.ScriptManager scriptManager;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgLogo;

        protected global::System.Web.UI.WebControls.Label lblwebsite;

        protected global::System.Web.UI.WebControls.Label lblversion;

        protected global::System.Web.UI.WebControls.Literal litSignIn;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl signInForm;

        protected global::System.Web.UI.WebControls.TextBox txtUser;

        protected global::System.Web.UI.WebControls.TextBox txtPassword;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.WebControls.LinkButton ForgetPwd;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl azureSignInForm;

        protected global::System.Web.UI.WebControls.Button btnAzureLogin;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblShowMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;

        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBranding;

        protected global::System.Web.UI.WebControls.HyperLink hlnkPoweredBy;
    }
}
