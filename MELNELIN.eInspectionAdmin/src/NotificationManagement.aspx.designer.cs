namespace MELNELIN.eInspectionAdmin
{
    public partial class NotificationManagement
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
        protected global::System.Web.UI.WebControls.Label lblservicecenterdropdown;
        protected global::System.Web.UI.WebControls.DropDownList ddlserviceoffice;
        protected global::System.Web.UI.WebControls.CheckBox chkissmssend;
        protected global::System.Web.UI.WebControls.DropDownList ddlcountrycode;
        protected global::System.Web.UI.WebControls.TextBox txtSMTPServer;
        protected global::System.Web.UI.WebControls.TextBox txtSMTPPort;
        protected global::System.Web.UI.WebControls.CheckBox chkSMTPSSLEnabled;
        protected global::System.Web.UI.WebControls.TextBox txtSMTPUserName;
        protected global::System.Web.UI.WebControls.TextBox txtSMTPPassword;
        protected global::System.Web.UI.WebControls.TextBox txtAdminEmail;
        protected global::System.Web.UI.WebControls.TextBox txtFromEmail;
        protected global::System.Web.UI.WebControls.TextBox txtcheckinemailto;
        protected global::System.Web.UI.WebControls.TextBox txtcheckinemailcc;
        protected global::System.Web.UI.WebControls.TextBox txtcheckinsms;
        protected global::System.Web.UI.WebControls.TextBox txtinspectionemailto;
        protected global::System.Web.UI.WebControls.TextBox txtinspectionemailcc;
        protected global::System.Web.UI.WebControls.TextBox txtinspectionsms;
        protected global::System.Web.UI.WebControls.TextBox txtcheckoutemailto;
        protected global::System.Web.UI.WebControls.TextBox txtcheckoutemailcc;
        protected global::System.Web.UI.WebControls.TextBox txtcheckoutsms;
        protected global::System.Web.UI.WebControls.GridView grvNotificationList;
        protected global::System.Web.UI.WebControls.TextBox txtTestEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTestEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTestEmail;
        protected global::System.Web.UI.WebControls.Button btnTestEmail;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
