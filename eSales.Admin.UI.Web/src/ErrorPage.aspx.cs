using eSales.Admin.UI.Web.App_Code;
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace eSales.Admin.UI.Web
{
    public partial class ErrorPage : System.Web.UI.Page
    {
        /// <summary>
        /// The analytics block runs only when the cached configuration enables it. The signed-in
        /// user script is registered only when SessionHandler.CurrentUser is set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Register Analytics Script
            if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
            {
                this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));

                // UserName is script-encoded for the quoted literal, and the version is appended
                // without encoding.
                if (SessionHandler.CurrentUser != null)
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script", "javascript:SignedInUser =" + SessionHandler.CurrentUser.UserId.ToString() + ";SignedInUsername ='" + HttpUtility.JavaScriptStringEncode(SessionHandler.CurrentUser.UserName) +
                                                                        "';AppVersion ='" + ConfigurationManager.AppSettings["AppVersion"].ToString() + "';", true);
            }
        }
    }
}
