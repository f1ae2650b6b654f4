namespace MELNELIN.eInspectionAdmin
{
    public partial class Site
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Literal litUserName;
        protected global::System.Web.UI.WebControls.Literal litUserEmail;
        protected global::System.Web.UI.WebControls.Literal litLoginName;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor editprofile;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkChangePassword;
        protected global::System.Web.UI.WebControls.LinkButton lnkSignOut;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
