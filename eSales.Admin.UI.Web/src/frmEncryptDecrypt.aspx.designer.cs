namespace eSales.Admin.UI.Web
{
    public partial class frmEncryptDecrypt
    {
        protected global::System.Web.UI.WebControls.HiddenField hdnConversionType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.WebControls.Literal ltrHeading;
        protected global::System.Web.UI.WebControls.RadioButton rbEncrypt;
        protected global::System.Web.UI.WebControls.RadioButton rbDecrypt;
        protected global::System.Web.UI.WebControls.Label lblOriginal;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtdata;
        protected global::System.Web.UI.WebControls.Label lblConvert;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtConverteddata;
        protected global::System.Web.UI.WebControls.Button btnConvert;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divProcessingRequestForGetImage;
    }
}
