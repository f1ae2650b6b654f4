/*
 * Sets the browser title shown for the user details page each time it loads.
 */
namespace MELNELIN.eInspectionAdmin
{
    using System;
    using System.Web.UI;

    public partial class frmUserDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "eInspection - User details";
        }
    }
}
