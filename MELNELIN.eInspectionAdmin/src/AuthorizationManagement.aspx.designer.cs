namespace MELNELIN.eInspectionAdmin
{
    public partial class AuthorizationManagement
    {
        protected System.Web.UI.WebControls.Literal ltrHeading;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected System.Web.UI.WebControls.Literal lblStatusMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected System.Web.UI.WebControls.GridView grvActivity;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.GridView grvSignature;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel;
    }
}
