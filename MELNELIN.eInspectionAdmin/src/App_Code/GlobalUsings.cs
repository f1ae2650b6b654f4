// The pages name RestClient, JSONHelper and Security unqualified: they are the helper library's
// (042 MELNELIN.eInspection.Utilities; HttpVerb is the global enum that library compiles).
global using MELNELIN.eInspection.Utilities;

// The pages name the pager's event arguments unqualified; the type is the shared pager's
// (023 UserControls/GridPagingControl.ascx.cs), so that EventHandler<PageChangedEventArgs> is the
// exact type of UserControls_GridPagingControl.PageIndexChanged.
global using PageChangedEventArgs = eSales.Admin.UI.Web.UserControls.PageChangedEventArgs;
