namespace eSales.Admin.UI.Web
{
    public partial class frmUserDetails
    {
        protected global::eSales.Admin.UI.Web.UserControls.UserProfile ucUserProfile;
    }
}
