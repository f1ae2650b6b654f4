/*
 * Code-behind for the error page; its load handler does nothing, so only markup shows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace MELNELIN.eInspectionAdmin
{
    public partial class ErrorPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
