/*
 * Page class built on App_Code.BasePage whose load handler is empty, so loading adds no
 * server-side steps.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eSales.Admin.UI.Web.UserControls;

namespace eSales.Admin.UI.Web
{
    public partial class frmUserDetails : App_Code.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
