namespace eSales.Admin.UI.Web
{
    public partial class frmExceptionDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal litPageHeader;
        protected global::System.Web.UI.WebControls.Label lblErrorId;
        protected global::System.Web.UI.WebControls.Literal litErrorId;
        protected global::System.Web.UI.WebControls.Label lblErrorIdValue;
        protected global::System.Web.UI.WebControls.Literal litErrorIdValue;
        protected global::System.Web.UI.WebControls.Label lblReferrer;
        protected global::System.Web.UI.WebControls.Literal litReferrer;
        protected global::System.Web.UI.WebControls.Label lblReferrerValue;
        protected global::System.Web.UI.WebControls.Literal litReferrerValue;
        protected global::System.Web.UI.WebControls.Label lblReferrerFormData;
        protected global::System.Web.UI.WebControls.Literal litReferrerFormData;
        protected global::System.Web.UI.WebControls.Label lblReferrerFormDataValue;
        protected global::System.Web.UI.WebControls.Literal litReferrerFormDataValue;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Literal litMessage;
        protected global::System.Web.UI.WebControls.Label lblMessageValue;
        protected global::System.Web.UI.WebControls.Literal litMessageValue;
        protected global::System.Web.UI.WebControls.Label lblStackTrace;
        protected global::System.Web.UI.WebControls.Literal litStackTrace;
        protected global::System.Web.UI.WebControls.Label lblStackTraceValue;
        protected global::System.Web.UI.WebControls.Literal litStackTraceValue;
        protected global::System.Web.UI.WebControls.Label lblSource;
        protected global::System.Web.UI.WebControls.Literal litSource;
        protected global::System.Web.UI.WebControls.Label lblSourceValue;
        protected global::System.Web.UI.WebControls.Literal litSourceValue;
        protected global::System.Web.UI.WebControls.Label lblTargetSite;
        protected global::System.Web.UI.WebControls.Literal litTargetSite;
        protected global::System.Web.UI.WebControls.Label lblTargetSiteValue;
        protected global::System.Web.UI.WebControls.Literal litTargetSiteValue;
        protected global::System.Web.UI.WebControls.Label lblCreateDate;
        protected global::System.Web.UI.WebControls.Literal litCreateDate;
        protected global::System.Web.UI.WebControls.Label lblCreateDateValue;
        protected global::System.Web.UI.WebControls.Literal litCreateDateValue;
        protected global::System.Web.UI.WebControls.Label lblCreateBy;
        protected global::System.Web.UI.WebControls.Literal litCreatedBy;
        protected global::System.Web.UI.WebControls.Label lblCreateByValue;
        protected global::System.Web.UI.WebControls.Literal litCreatedByValue;
    }
}
