namespace eSales.Admin.UI.Web
{
    public partial class AzureVaultSetup
    {
        protected global::System.Web.UI.WebControls.Literal ltrHeading;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RegisterForm;
        protected global::System.Web.UI.WebControls.Literal litFiledMsg;
        protected global::System.Web.UI.WebControls.Label lblEnableAzureVault;
        protected global::System.Web.UI.WebControls.Literal litEnableAzureVault;
        protected global::System.Web.UI.WebControls.CheckBox chkEnableAzureVault;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_refresh;
        protected global::System.Web.UI.WebControls.Label lblKeyVaultURL;
        protected global::System.Web.UI.WebControls.Literal litKeyVaultURL;
        protected global::System.Web.UI.WebControls.TextBox txtKeyVaultURL;
        protected global::System.Web.UI.WebControls.Label lblClientId;
        protected global::System.Web.UI.WebControls.Literal litClientId;
        protected global::System.Web.UI.WebControls.TextBox txtClientId;
        protected global::System.Web.UI.WebControls.Label lblTenantId;
        protected global::System.Web.UI.WebControls.Literal litTenantId;
        protected global::System.Web.UI.WebControls.TextBox txtTenantId;
        protected global::System.Web.UI.WebControls.Label lblClientSecret;
        protected global::System.Web.UI.WebControls.Literal litClientSecret;
        protected global::System.Web.UI.WebControls.TextBox txtClientSecret;
        protected global::System.Web.UI.WebControls.Label lbl_uploadMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btndiv;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
    }
}
