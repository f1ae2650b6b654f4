namespace eSales.Admin.UI.Web
{
    public partial class ErrorPage
    {
        protected global::System.Web.UI.WebControls.Literal litErrMesage;

        protected global::System.Web.UI.WebControls.Literal litErrMesage1;

        protected global::System.Web.UI.WebControls.Literal litErrText;
    }
}
