/*
 * Adds the admin analytics scripts to the forgot-password page when the cached application
 * configuration enables them, and exposes the signed-in user and app version to client script when
 * a user is in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eSales.Admin.UI.Web.App_Code;
using System.Configuration;

namespace eSales.Admin.UI.Web
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // AppConfigs is filled by the sign-in page's configuration fetch; when it is null the
            // scripts are skipped. Only the exact string "true" enables them.
            if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
            {
                this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));

                // Dereferences SessionHandler.CurrentUser, so the user script is only registered
                // when a signed-in user is present.
                if (SessionHandler.CurrentUser != null)
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script", "javascript:SignedInUser =" + SessionHandler.CurrentUser.UserId.ToString() + ";SignedInUsername ='" + HttpUtility.JavaScriptStringEncode(SessionHandler.CurrentUser.UserName) +
                                                                        "';AppVersion ='" + ConfigurationManager.AppSettings["AppVersion"].ToString() + "';", true);
            }
        }
    }
}
