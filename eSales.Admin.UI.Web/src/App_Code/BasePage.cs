/*
 * Base page for the admin pages. Before the page initializes, it checks the session for a
 * signed-in user and redirects to the start page, flagged as an expired session, when none is
 * stored.
 */
using System;
using System.Web;
using System.Web.UI;


namespace eSales.Admin.UI.Web.App_Code
{
    public class BasePage : System.Web.UI.Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            try
            {
                if (SessionHandler.CurrentUser == null)
                {
                    // Passing true ends the response, so base.OnPreInit is not reached for a
                    // request that has no session user.
                    Response.Redirect("~/Default.aspx?SessionExpired=true", true);
                }
                base.OnPreInit(e);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
