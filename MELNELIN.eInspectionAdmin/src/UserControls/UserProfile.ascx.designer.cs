namespace MELNELIN.eInspectionAdmin
{
    public partial class UserControls_UserProfile
    {
        protected global::System.Web.UI.WebControls.Literal litPageHeader;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected global::System.Web.UI.WebControls.Literal lblStatusMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected global::System.Web.UI.WebControls.HiddenField txtUPNUsername;
        protected global::System.Web.UI.WebControls.HiddenField txtSAMUsername;
        protected global::System.Web.UI.WebControls.Literal litFiledMsg;
        protected global::System.Web.UI.WebControls.Literal litFirstName;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.Literal litLastName;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.Literal litUserName;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imgMessage;
        protected global::System.Web.UI.WebControls.Literal litMessage;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.HiddenField hdnValidUserName;
        protected global::System.Web.UI.WebControls.Literal litEmail;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Literal litLanguage;
        protected global::System.Web.UI.WebControls.Label lblLanguage;
        protected global::System.Web.UI.WebControls.DropDownList ddlLanguage;
        protected global::System.Web.UI.WebControls.Literal litRole;
        protected global::System.Web.UI.WebControls.Label lblRole;
        protected global::System.Web.UI.WebControls.DropDownList ddlRole;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddlEditions;
        protected global::System.Web.UI.WebControls.HiddenField hdnoldEdition;
        protected global::System.Web.UI.WebControls.Literal litDefaultCompany;
        protected global::System.Web.UI.WebControls.Label lblDefaultCompany;
        protected global::System.Web.UI.WebControls.DropDownList ddlDefaultCompany;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlserviceoffice;
        protected global::System.Web.UI.WebControls.Literal litExtendEmployee;
        protected global::System.Web.UI.WebControls.Label lblExtendEmployee;
        protected global::System.Web.UI.WebControls.DropDownList ddlExtendEmployee;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkhdnImportUser;
        protected global::System.Web.UI.WebControls.Literal litauthorzeuserforreplacement;
        protected global::System.Web.UI.WebControls.Label lblauthorzeuserforreplacement;
        protected global::System.Web.UI.WebControls.CheckBox chkauthorizereplacemeter;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divProcessingRequestonuser;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RegisterForm;
    }
}
