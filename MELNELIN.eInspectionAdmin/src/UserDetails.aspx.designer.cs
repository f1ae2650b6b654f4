namespace MELNELIN.eInspectionAdmin
{
    public partial class frmUserDetails
    {
        protected UserControls_UserProfile ucUserProfile;
    }
}
