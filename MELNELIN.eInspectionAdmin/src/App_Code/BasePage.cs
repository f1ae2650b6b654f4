using System;
using System.Web;
using System.Web.UI;

namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// Session guard of the admin pages: a request without a signed-in user goes back to the login
    /// page with the expiry flag (Default.aspx shows "Session Expired" for it).
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            // Passing true ends the request at once, so no page code runs without a user.
            if (SessionHandler.CurrentUser == null)
            {
                Response.Redirect("~/Default.aspx?SessionExpired=true", true);
            }
            // Reading Master builds the master page and the page's content controls now, so a
            // page's own Page_PreInit handler can already use them.
            MasterPage master = this.Master;
            base.OnPreInit(e);
        }
    }
}
