namespace eSales.Admin.UI.Web
{
    public partial class frmAnalyticsSetup
    {
        protected global::System.Web.UI.WebControls.Literal ltrHeading;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;

        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;

        protected global::System.Web.UI.WebControls.HiddenField HdnIsKeyVaultEnable;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RegisterForm;

        protected global::System.Web.UI.WebControls.Literal litAdmin;

        protected global::System.Web.UI.WebControls.Label lblAdminAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.Literal litAdminAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.CheckBox chkAdminAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.Label lblAdminHeadScr;

        protected global::System.Web.UI.WebControls.Literal litAdminHeadScr;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea ta_AdminHeadScr;

        protected global::System.Web.UI.WebControls.Label lblAdminBodyScr;

        protected global::System.Web.UI.WebControls.Literal litAdminBodyScr;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea ta_AdminBodyScr;

        protected global::System.Web.UI.WebControls.Literal Literal3;

        protected global::System.Web.UI.WebControls.Label lblWebAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.Literal litWebAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.CheckBox chkWebAnalyticsEnabled;

        protected global::System.Web.UI.WebControls.Label lblWebHeadScr;

        protected global::System.Web.UI.WebControls.Literal litWebHeadScr;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea ta_WebHeadScr;

        protected global::System.Web.UI.WebControls.Label lblWebBodyScr;

        protected global::System.Web.UI.WebControls.Literal litWebBodyScr;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea ta_WebBodyScr;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
