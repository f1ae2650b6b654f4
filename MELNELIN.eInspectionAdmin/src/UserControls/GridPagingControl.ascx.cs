namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// The grid pager of the user, role and AD-user lists (UserControls/GridPagingControl.ascx).
    /// It is the eSales admin's pager (023 UserControls/GridPagingControl.ascx.cs, in the eSales
    /// admin's assembly) under the name the eInspection pages use; PageChangedEventArgs is that
    /// file's type as well (see App_Code/GlobalUsings.cs).
    /// </summary>
    public class UserControls_GridPagingControl : global::eSales.Admin.UI.Web.UserControls.GridPagingControl
    {
    }
}
